// Stand-in for Unity's UI Text: the string it shows.
namespace UnityEngine.UI;

public class Text : Behaviour
{
	public string text = "";
}
