// Stand-in for Unity's AudioListener: pause stands for all audio paused.
namespace UnityEngine;

public class AudioListener : Behaviour
{
	public static bool pause;
}
