// Stand-in for the Unity Ads ShowOptions: the call that hears how an ad ended.
namespace UnityEngine.Advertisements;

public class ShowOptions
{
	public Action<ShowResult> resultCallback;
}
