// Stand-in for Unity's Physics2D, plainly: falling bodies that rest on solid colliders (boxes, circles taken as boxes),
// trigger messages on overlap, and ray and circle casts against enabled colliders.
namespace UnityEngine;

public static class Physics2D
{
	public static Vector2 gravity = new Vector2(0, -9.81f);
	internal static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

	static Collider2D[] Colliders()
	{
		return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
	}

	internal static void Simulate(float dt)
	{
		Collider2D[] colliders = Colliders();
		Collider2D[] solids = colliders.Where(c => !c.isTrigger && (!c.attachedRigidbody || c.attachedRigidbody.isKinematic)).ToArray();
		foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
		{
			if (!rb.isKinematic)
			{
				rb.velocity += (gravity * rb.gravityScale + rb.force / rb.mass) * dt;
				rb.angularVelocity += rb.torque / rb.mass * dt;
			}
			rb.force = Vector2.zero;
			rb.torque = 0;
			rb.transform.position += (Vector3)(rb.velocity * dt);
			if (!rb.fixedAngle)
				rb.rotation += rb.angularVelocity * dt;
			if (!rb.isKinematic)
				foreach (Collider2D own in rb.gameObject.GetComponents<Collider2D>().Where(c => c.enabled && !c.isTrigger))
					foreach (Collider2D solid in solids.Where(c => c.gameObject != rb.gameObject))
						PushOut(rb, own, solid);
		}
		List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
		Vector2[] min = colliders.Select(c => c.Min).ToArray(), max = colliders.Select(c => c.Max).ToArray();
		for (int i = 0; i < colliders.Length; i++)
			for (int j = i + 1; j < colliders.Length; j++)
			{
				Collider2D a = colliders[i], b = colliders[j];
				// No Rigidbody2D is needed here for a trigger pair, while Unity sends trigger
				// messages only when one of the two colliders has a body.
				if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(min[i], max[i], min[j], max[j]))
					now.Add((a, b));
			}
		foreach ((Collider2D a, Collider2D b) in now)
		{
			string message = overlaps.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
			Send(a, b, message);
			Send(b, a, message);
		}
		// Pairs that stop overlapping are dropped without a message, where Unity sends
		// OnTriggerExit2D for them.
		overlaps = new HashSet<(Collider2D, Collider2D)>(now);
	}

	static void Send(Collider2D to, Collider2D other, string message)
	{
		if (to && other)
			foreach (MonoBehaviour m in to.gameObject.GetComponents<MonoBehaviour>())
				m.Call(message, other);
	}

	static bool Overlap(Vector2 aMin, Vector2 aMax, Vector2 bMin, Vector2 bMax)
	{
		return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
	}

	static void PushOut(Rigidbody2D rb, Collider2D own, Collider2D solid)
	{
		if (!Overlap(own.Min, own.Max, solid.Min, solid.Max))
			return;
		float left = own.Max.x - solid.Min.x, right = solid.Max.x - own.Min.x;
		float down = own.Max.y - solid.Min.y, up = solid.Max.y - own.Min.y;
		float dx = left < right ? -left : right, dy = down < up ? -down : up;
		Vector2 v = rb.velocity;
		if (Mathf.Abs(dy) <= Mathf.Abs(dx))
		{
			rb.transform.position += new Vector3(0, dy);
			if (v.y * dy < 0)
				v.y = 0;
		}
		else
		{
			rb.transform.position += new Vector3(dx, 0);
			if (v.x * dx < 0)
				v.x = 0;
		}
		rb.velocity = v;
	}

	/// <summary>How far along the ray it enters the box, or -1 when it misses within distance.</summary>
	static float Enter(Vector2 min, Vector2 max, Vector2 origin, Vector2 direction, float distance)
	{
		float t0 = 0, t1 = distance;
		for (int axis = 0; axis < 2; axis++)
		{
			float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
			float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
			if (Mathf.Abs(d) < 1e-9f)
			{
				if (o < lo || o > hi)
					return -1;
				continue;
			}
			float a = (lo - o) / d, b = (hi - o) / d;
			t0 = Mathf.Max(t0, Mathf.Min(a, b));
			t1 = Mathf.Min(t1, Mathf.Max(a, b));
			if (t0 > t1)
				return -1;
		}
		return t0;
	}

	static RaycastHit2D Cast(Vector2 origin, float radius, Vector2 direction, float distance, bool fromInside)
	{
		RaycastHit2D hit = new RaycastHit2D();
		Vector2 r = new Vector2(radius, radius);
		// Trigger colliders are never cast against, while Unity by default hits them too.
		foreach (Collider2D c in Colliders().Where(c => !c.isTrigger))
		{
			float t = Enter(c.Min - r, c.Max + r, origin, direction, distance);
			if (t >= 0 && (fromInside || Enter(c.Min, c.Max, origin, Vector2.zero, 0) < 0) && (!hit || t < hit.distance))
				hit = new RaycastHit2D { collider = c, distance = t, point = origin + direction * t };
		}
		return hit;
	}

	/// <summary>A ray that starts inside a collider does not hit it.</summary>
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
	{
		// Unity, with its default settings, does report a collider the ray starts inside, at
		// distance zero.
		return Cast(origin, 0, direction, distance, false);
	}

	public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity)
	{
		return Cast(origin, radius, direction, distance, true);
	}
}
