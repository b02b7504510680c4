// Stand-in for Unity's RectTransform: a UI element's transform with its anchored position.
namespace UnityEngine;

public class RectTransform : Transform
{
	public Vector2 anchoredPosition;
}
