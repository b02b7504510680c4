// Stand-in for Unity's UI Button: what a press calls.
namespace UnityEngine.UI;

public class Button : Behaviour
{
	public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
}
