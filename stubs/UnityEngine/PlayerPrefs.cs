// Stand-in for Unity's PlayerPrefs: kept in the file that the PLAYERPREFS_FILE setting names (default playerprefs.prefs),
// one key and value a line.
namespace UnityEngine;

public static class PlayerPrefs
{
	static Dictionary<string, string> values;

	static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.prefs"; } }

	static Dictionary<string, string> Values
	{
		get
		{
			if (values == null)
				values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return values;
		}
	}

	static void Set(string key, string value)
	{
		Values[key] = value;
		// Every set rewrites the whole file at once; Unity keeps changes in memory until Save or
		// quitting.
		File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + p.Value));
	}

	public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key]) : defaultValue; }
	public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(Values[key], System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
	public static void SetInt(string key, int value) { Set(key, value.ToString()); }
	public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
	public static bool HasKey(string key) { return Values.ContainsKey(key); }

	public static void DeleteAll()
	{
		values = new Dictionary<string, string>();
		File.Delete(Path);
	}
}
