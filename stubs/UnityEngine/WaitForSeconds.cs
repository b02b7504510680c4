// Stand-in for Unity's WaitForSeconds: a coroutine resumes after this much scaled time.
namespace UnityEngine;

public class WaitForSeconds
{
	internal float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
