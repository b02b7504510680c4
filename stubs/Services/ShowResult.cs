// Stand-in for the Unity Ads ShowResult.
namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }
