// Stand-in for the Unity Ads service (not rebuilt): always ready; each ad it shows is printed and watched to the end.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static bool IsReady(string zone = null) { return true; }

	public static void Show(string zone = null, ShowOptions options = null)
	{
		Console.WriteLine("Ad shown: " + (zone ?? "interstitial"));
		options?.resultCallback?.Invoke(ShowResult.Finished);
	}
}
