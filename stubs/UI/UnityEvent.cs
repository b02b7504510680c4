// Stand-in for Unity's UnityEvent: the calls a scene wires to a button.
namespace UnityEngine.Events;

public class UnityEvent
{
	Action calls;

	public void AddListener(Action call) { calls += call; }
	public void Invoke() { calls?.Invoke(); }
}
