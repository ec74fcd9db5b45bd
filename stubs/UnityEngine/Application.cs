// Unity stand-in; each call prints itself.

namespace UnityEngine;

public static class Application
{
	// For the host: the level asked for (-1: none); Quit called.
	public static int levelToLoad = -1;
	public static bool quit;

	/// <summary>
	/// Always false, unlike Unity inside the editor.
	/// </summary>
	public static bool isEditor => false;

	public static void LoadLevel(int a_level)
	{
		Debug.Log("LoadLevel " + a_level);
		levelToLoad = a_level;
	}

	public static void OpenURL(string a_url) => Debug.Log("OpenURL " + a_url);

	public static void Quit()
	{
		Debug.Log("Quit");
		quit = true;
	}
}
