/*
 * Drives the engine from text commands. Main loads the menu scene, then passes each line of
 * standard input to Command until a script calls Application.Quit or input ends. Command turns a
 * line into input state or a direct call, then plays one 0.02 s frame so the scripts react. Frame
 * also builds any level the scripts asked for.
 */
using System;
using System.Globalization;
using UnityEngine;

// The engine's part: plays scene 0, then each level asked for, on commands from standard input.
public class Host
{
	/// <summary>
	/// Each frame advances Time by this much, so one second of game time is 50 frames.
	/// </summary>
	private const float c_frameTime = 0.02f;

	static void Main()
	{
		Load(0);
		string line;
		while(false == Application.quit && null != (line = Console.ReadLine()))
			Command(line);
	}

	public static void Load(int a_level)
	{
		// Destroys the old scene and clears levelToLoad before the new scene is built; its
		// behaviours get Awake and Start on the next frame.
		Engine.LoadLevel();
		if(0 == a_level)
			Scenes.BuildMenu();
		else
			Scenes.BuildGame();
	}

	// Does one command, then plays a frame (show, before).
	public static void Command(string a_line)
	{
		// Arguments are split on single spaces; a missing argument throws IndexOutOfRangeException
		// and a bad number throws from float.Parse.
		string[] words = a_line.Split(' ');
		switch(words[0])
		{
			case "click":
				// Lasts one frame: PlayFrame sends OnMouseUpAsButton to it, then clears it.
				Input.clicked = GameObject.Find(words[1]);
				// Find only sees objects active in the hierarchy, so a hidden button gets this
				// message and no click.
				if(null == Input.clicked)
					Console.WriteLine(words[1] + ": no such button shown");
				break;
			case "swipe":
				// PlayFrame clears mouseButtonDown after the first frame, so the second frame sees
				// a drag with the button held; "swipe -100" presses at x = 400 and releases at x =
				// 300.
				Input.mouseButton = Input.mouseButtonDown = true;
				Input.mousePosition = Vector3.right * (Screen.width / 2);
				Frame();
				Input.mousePosition += Vector3.right * Number(words[1]);
				Frame();
				Input.mouseButton = false;
				Wait(1f);
				break;
			case "escape":
				Input.escape = true;
				break;
			case "wait":
				Wait(Number(words[1]));
				break;
			case "ammo":
				// "ammo 2 4" stores 4 under "ammo2"; a fraction such as 4.7 is cut to 4.
				PlayerPrefs.SetInt("ammo" + words[1], (int)Number(words[2]));
				break;
			// In the menu there is no GameGUI, and the call is skipped.
			case "gameover":
				((GameGUI)UnityEngine.Object.FindObjectOfType(typeof(GameGUI)))?.SetGameOver("1" == words[1], (int)Number(words[2]), "1" == words[3]);
				break;
			// Returns early, so the listing shows the state after one frame and no frame follows
			// it.
			case "show":
				Frame();
				Show();
				return;
			default:
				Console.WriteLine("unknown command: " + a_line);
				break;
		}
		Frame();
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same in any locale.
	/// </summary>
	static float Number(string a_word) => float.Parse(a_word, CultureInfo.InvariantCulture);

	static void Wait(float a_seconds)
	{
		// "wait 1" plays about 50 frames; "wait 0" plays none, which leaves only the frame that
		// Command adds.
		for(float time = c_frameTime; time <= a_seconds; time += c_frameTime)
			Frame();
	}

	static void Frame()
	{
		Engine.PlayFrame(c_frameTime);
		// A level asked for is loaded, and its first frame played.
		if(0 <= Application.levelToLoad)
		{
			Load(Application.levelToLoad);
			// Plays the new scene's first frame at once; a level asked for during that frame is
			// loaded in turn.
			Frame();
		}
	}

	// A line for each object active in the hierarchy.
	static void Show()
	{
		foreach(GameObject gameObject in Engine.scene)
		{
			if(false == gameObject.activeInHierarchy)
				continue;
			// With "0.##", -250 prints as "x=-250" and 112.5 prints as "x=112.5".
			string line = gameObject.name + " x=" + gameObject.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture);
			string text = gameObject.GetComponent<EasyFontTextMesh>()?.Text ?? gameObject.GetComponent<TextMesh>()?.text;
			if(null != text)
				line += " text=\"" + text + "\"";
			Renderer renderer = gameObject.renderer;
			// "material=" stays empty when the renderer has no material or its name is null.
			if(null != renderer)
				line += " renderer=" + (renderer.enabled ? "on" : "off") + " material=" + renderer.sharedMaterial?.name;
			Console.WriteLine(line);
		}
	}
}
