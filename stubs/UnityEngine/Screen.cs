// Unity stand-in.
namespace UnityEngine;

public static class Screen
{
	/// <summary>
	/// Fixed at 800; Unity reports the real screen width.
	/// </summary>
	public static int width = 800;
}
