// Stand-in for Unity's RaycastHit2D: what a cast hit, true when it hit anything.
namespace UnityEngine;

public struct RaycastHit2D
{
	public Collider2D collider;
	public Vector2 point;
	public float distance;

	public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
}
