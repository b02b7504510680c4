// Stand-in for the Unity Analytics service (not rebuilt): each custom event is printed.
namespace UnityEngine.Cloud.Analytics;

public static class UnityAnalytics
{
	public static void CustomEvent(string name, IDictionary<string, object> values)
	{
		Console.WriteLine("Analytics: " + name + " " + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)));
	}
}
