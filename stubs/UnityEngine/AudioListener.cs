// Unity stand-in.
namespace UnityEngine;

public static class AudioListener
{
	/// <summary>
	/// Only stored here; Unity also sets the master volume.
	/// </summary>
	public static float volume = 1f;
}
