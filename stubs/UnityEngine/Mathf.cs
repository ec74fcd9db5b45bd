// Unity stand-in.
using System;

namespace UnityEngine;

public static class Mathf
{
	public static float Round(float a_value) => MathF.Round(a_value);
	public static float Abs(float a_value) => MathF.Abs(a_value);
	public static float Sin(float a_value) => MathF.Sin(a_value);
}
