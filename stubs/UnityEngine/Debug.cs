// Unity stand-in.
namespace UnityEngine;

public static class Debug
{
	/// <summary>
	/// Writes to standard output, unlike Unity's log.
	/// </summary>
	public static void Log(object a_message) => System.Console.WriteLine(a_message);
}
