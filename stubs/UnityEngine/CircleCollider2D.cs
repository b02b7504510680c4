// Stand-in for Unity's CircleCollider2D, taken as its bounding box.
namespace UnityEngine;

public class CircleCollider2D : Collider2D
{
	public float radius = 0.5f;

	internal override Vector2 HalfSize { get { return new Vector2(radius, radius); } }
}
