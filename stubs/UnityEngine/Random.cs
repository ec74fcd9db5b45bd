// Unity stand-in.
namespace UnityEngine;

public static class Random
{
	/// <summary>
	/// Never returns a_max, unlike Unity's inclusive float range.
	/// </summary>
	public static float Range(float a_min, float a_max) => a_min + System.Random.Shared.NextSingle() * (a_max - a_min);
}
