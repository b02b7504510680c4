// Stand-in for Unity's AudioSource: no sound, only whether it plays and its volume (0 to 1).
namespace UnityEngine;

public class AudioSource : Behaviour
{
	float level = 1;

	public bool isPlaying { get; private set; }
	public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }

	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
	public void PlayOneShot(AudioClip clip) { }
}
