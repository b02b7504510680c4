// Stand-in for Unity's UI Image: a blank picture.
namespace UnityEngine.UI;

public class Image : Behaviour
{
}
