// Stand-in for Unity's Time: scaled game time kept by the engine's loop.
namespace UnityEngine;

public static class Time
{
	public static float timeScale = 1;
	public static float deltaTime;
	public static float fixedDeltaTime = 0.02f;

	public static float time { get { return (float)Engine.now; } }
}
