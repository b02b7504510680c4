using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs, a fresh engine and the player's scenes.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "runner-tests.prefs"));
		PlayerPrefs.DeleteAll();
		Engine.Reset();
		RandomProvider.isFirstTime = true;
		RandomProvider.isReborn = RandomProvider.isNewReborn = false;
		RandomProvider.adsCounter = 0;
		RandomProvider.lastXPos = 0;
		Random.InitState(7);
		Program.RegisterScenes();
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.LoadPending();
		Engine.Frame();
	}

	protected static void Click(string name) { Assert.StartsWith("clicked", Program.Click(name)); }
	protected static string Text(string name) { return Object.FindObjectsOfType<Text>().Single(t => t.name == name).text; }
	protected static bool Active(string name) { return Engine.Objects.Any(go => go.name == name && go.activeInHierarchy); }
	protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	protected static Transform Runner() { return Find<jumping>().transform; }

	protected static void RunUntil(Func<bool> done, float seconds = 60)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
			Engine.Run(0.1f);
		Assert.True(done());
	}

	/// <summary>Plays the level from its Play button until the lose menu or the challenge panel shows.</summary>
	protected static void PlayToDeath()
	{
		Click("Play");
		RunUntil(() => Active("LoseMenu") || Active("ChallengeComplete"));
	}

	/// <summary>Starts the run on the first call, jumps from the ground, then taps in the air: how much that tap raised the climb.</summary>
	protected static float TapInTheAir()
	{
		Rigidbody2D body = Runner().GetComponent<Rigidbody2D>();
		if (!Active("StartPanel2"))
			Engine.Run(0.6f);
		else
		{
			Click("Play");
			Engine.Run(1);
			Engine.Tap();
			Engine.Run(0.5f);
		}
		float before = body.velocity.y;
		Engine.Tap();
		Engine.Run(0.04f);
		return body.velocity.y - before;
	}

	protected static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
