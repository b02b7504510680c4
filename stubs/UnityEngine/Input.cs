// Stand-in for Unity's Input: a tap (Engine.Tap) is the left button going down for one frame.
namespace UnityEngine;

public static class Input
{
	internal static bool down;

	public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
}
