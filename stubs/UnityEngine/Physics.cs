// Stand-in for Unity's 3D Physics: only the gravity setting.
namespace UnityEngine;

public static class Physics
{
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);
}
