// Stand-in for Unity's Rigidbody2D: velocity, mass, gravity scale, kinematic or not, forces and torque in both modes.
namespace UnityEngine;

public class Rigidbody2D : Component
{
	public Vector2 velocity;
	public float angularVelocity, rotation;
	public float mass = 1, gravityScale = 1;
	public bool isKinematic, fixedAngle;
	internal Vector2 force;
	internal float torque;

	public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
	{
		if (mode == ForceMode2D.Impulse)
			velocity += f / mass;
		else
			force += f;
	}

	public void AddTorque(float t, ForceMode2D mode = ForceMode2D.Force)
	{
		if (mode == ForceMode2D.Impulse)
			angularVelocity += t / mass;
		else
			torque += t;
	}
}
