// Stand-in for Unity's BoxCollider2D.
namespace UnityEngine;

public class BoxCollider2D : Collider2D
{
	public Vector2 size = new Vector2(1, 1);

	internal override Vector2 HalfSize { get { return size * 0.5f; } }
}
