// Stand-in for Unity's UI Toggle: whether it is on.
namespace UnityEngine.UI;

public class Toggle : Behaviour
{
	public bool isOn;
}
