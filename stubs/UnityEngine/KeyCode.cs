// Unity stand-in.
namespace UnityEngine;

public enum KeyCode
{
	Escape = 27
}
