// Stand-in for Unity's Camera: its background colour only.
namespace UnityEngine;

public class Camera : Behaviour
{
	public Color backgroundColor;
}
