// Stand-in for Unity's Collider2D: an axis-aligned area, solid or a trigger, on the body of its object or a parent's.
namespace UnityEngine;

public abstract class Collider2D : Behaviour
{
	public bool isTrigger;
	public Vector2 offset;

	internal abstract Vector2 HalfSize { get; }
	internal Vector2 Min { get { return (Vector2)transform.position + offset - HalfSize; } }
	internal Vector2 Max { get { return (Vector2)transform.position + offset + HalfSize; } }

	public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
}
