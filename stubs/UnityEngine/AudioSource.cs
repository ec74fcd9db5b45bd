// Unity stand-in.
namespace UnityEngine;

public class AudioSource : Component
{
	public AudioClip clip;
	public float pitch = 1f;

	/// <summary>
	/// Prints instead of playing, and a null clip throws here, unlike Unity.
	/// </summary>
	public void Play() => Debug.Log("Play " + clip.name);
}
