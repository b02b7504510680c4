// Stand-in for Unity's Debug: log lines go to standard output.
namespace UnityEngine;

public static class Debug
{
	public static void Log(object message) { Console.WriteLine(message); }
	public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
}
