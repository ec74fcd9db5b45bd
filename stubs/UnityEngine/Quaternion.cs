// Unity stand-in.
namespace UnityEngine;

public struct Quaternion
{
	public static Quaternion identity;
}
