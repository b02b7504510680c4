// Stand-in for Unity's Transform: a position and scale under a parent, and the children under it (no rotation).
namespace UnityEngine;

public class Transform : Component
{
	internal List<Transform> children = new List<Transform>();
	internal Transform parentTransform;

	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position
	{
		// Adds up the parents' local positions only, where Unity also applies each parent's scale
		// and rotation.
		get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
	}

	public Transform parent { get { return parentTransform; } set { SetParent(value); } }

	public void SetParent(Transform p, bool worldPositionStays = true)
	{
		Vector3 world = position;
		parentTransform?.children.Remove(this);
		parentTransform = p;
		p?.children.Add(this);
		if (worldPositionStays)
			position = world;
	}

	public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

	public void SetAsFirstSibling()
	{
		parentTransform?.children.Remove(this);
		parentTransform?.children.Insert(0, this);
	}
}
