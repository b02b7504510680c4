// Stand-in for Unity's Animator: remembers the last trigger set.
namespace UnityEngine;

public class Animator : Behaviour
{
	public string lastTrigger { get; private set; }

	public void SetTrigger(string name) { lastTrigger = name; }
}
