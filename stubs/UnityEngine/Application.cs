// Stand-in for Unity's Application: levels load from the scenes registered with Engine.Register; OpenURL prints the address.
namespace UnityEngine;

public static class Application
{
	public static int loadedLevel { get { return Engine.loadedLevel; } }
	public static string loadedLevelName { get { return Engine.loadedLevelName; } }

	public static void LoadLevel(int index) { Engine.pending = index; }
	public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }
	public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
}
