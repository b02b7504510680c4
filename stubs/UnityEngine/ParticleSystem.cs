// Stand-in for Unity's ParticleSystem: counts what it emits, draws nothing.
namespace UnityEngine;

public class ParticleSystem : Component
{
	public float gravityModifier;

	public int particleCount { get; private set; }

	public void Emit(int count) { particleCount += count; }
}
