// Stand-in for Unity's Renderer: sorting settings only; nothing is drawn.
namespace UnityEngine;

public class Renderer : Component
{
	public string sortingLayerName = "Default";
	public int sortingOrder;
}
