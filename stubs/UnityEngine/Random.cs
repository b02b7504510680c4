// Stand-in for Unity's Random: int ranges leave out the upper bound, float ranges keep it.
namespace UnityEngine;

public static class Random
{
	static System.Random random = new System.Random();

	public static void InitState(int seed) { random = new System.Random(seed); }
	public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}
