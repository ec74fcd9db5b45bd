// Unity stand-in.
namespace UnityEngine;

public static class Time
{
	/// <summary>
	/// Advanced by Engine.PlayFrame; read-only in Unity.
	/// </summary>
	public static float time;
	public static float deltaTime;
	public static float timeSinceLevelLoad;
}
