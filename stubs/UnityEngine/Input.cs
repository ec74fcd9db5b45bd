// Unity stand-in.
namespace UnityEngine;

public static class Input
{
	public static bool escape, mouseButton, mouseButtonDown;
	public static Vector3 mousePosition;
	public static GameObject clicked;

	/// <summary>
	/// Ignores the key and returns the escape flag.
	/// </summary>
	public static bool GetKeyDown(KeyCode a_key) => escape;
	public static bool GetMouseButton(int a_button) => mouseButton;
	public static bool GetMouseButtonDown(int a_button) => mouseButtonDown;
}
