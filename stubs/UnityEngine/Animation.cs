// Stand-in for Unity's Animation: one clip whose state can be set and played (nothing is drawn).
namespace UnityEngine;

public class Animation : Behaviour
{
	public AnimationClip clip;
	AnimationState state;

	public bool isPlaying { get; private set; }

	public AnimationState this[string name]
	{
		get
		{
			if (clip == null || clip.name != name)
				return null;
			if (state == null || state.clip != clip)
				state = new AnimationState { clip = clip };
			return state;
		}
	}

	public bool Play() { return Play(clip.name); }
	public bool Play(string name)
	{
		isPlaying = this[name] != null;
		return isPlaying;
	}
}
