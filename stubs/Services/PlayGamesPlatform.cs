// Stand-in for the Google Play Games sign-in and achievements service (not rebuilt): an interactive sign-in always
// succeeds, a silent one only while an account is remembered; progress is recorded only when signed in and printed on demand.
using UnityEngine;

namespace GooglePlayGames;

public class PlayGamesPlatform
{
	public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

	readonly Dictionary<string, double> progress = new Dictionary<string, double>();
	bool remembered;

	public static PlayGamesPlatform Activate()
	{
		Social.Active = Instance;
		return Instance;
	}

	public PlayGamesPlatform localUser { get { return this; } }
	public bool authenticated { get; private set; }

	public void Authenticate(Action<bool> callback, bool silent)
	{
		authenticated = remembered = !silent || remembered;
		Console.WriteLine("PlayGames: " + (silent ? "silent" : "interactive") + " sign-in " + (authenticated ? "succeeded" : "failed"));
		callback(authenticated);
	}

	public void SignOut()
	{
		authenticated = remembered = false;
		Console.WriteLine("PlayGames: signed out");
	}

	public void IncrementAchievement(string id, int steps, Action<bool> callback)
	{
		if (authenticated)
			progress[id] = progress.GetValueOrDefault(id) + steps;
		callback(authenticated);
	}

	public void ReportProgress(string id, double value, Action<bool> callback)
	{
		if (authenticated)
			progress[id] = value;
		callback(authenticated);
	}

	public double GetProgress(string id) { return progress.GetValueOrDefault(id); }

	public void ShowAchievementsUI()
	{
		Console.WriteLine("PlayGames achievements: " + (progress.Count == 0 ? "none" : string.Join(", ", progress.Select(p => p.Key + " " + p.Value))));
	}

	public void ShowLeaderboardUI()
	{
		Console.WriteLine("PlayGames leaderboard: no scores reported" + (authenticated ? "" : " (signed out)"));
	}
}
