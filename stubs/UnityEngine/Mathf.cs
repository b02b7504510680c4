// Stand-in for Unity's Mathf.
namespace UnityEngine;

public static class Mathf
{
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Min(float a, float b) { return Math.Min(a, b); }
	public static float Max(float a, float b) { return Math.Max(a, b); }
	/// <summary>
	/// Throws when min exceeds max, unlike Unity's Clamp.
	/// </summary>
	public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
}
