// Unity stand-in.
namespace UnityEngine;

public enum SendMessageOptions
{
	DontRequireReceiver = 1
}
