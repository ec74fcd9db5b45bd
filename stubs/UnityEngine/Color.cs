// Unity stand-in.
namespace UnityEngine;

public struct Color
{
	public float r, g, b, a;

	public Color(float a_r, float a_g, float a_b, float a_a) => (r, g, b, a) = (a_r, a_g, a_b, a_a);
}
