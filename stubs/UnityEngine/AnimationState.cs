// Stand-in for Unity's AnimationState: time and speed of a clip.
namespace UnityEngine;

public class AnimationState
{
	public AnimationClip clip;
	public float time, speed = 1;

	public float length { get { return clip.length; } }
}
