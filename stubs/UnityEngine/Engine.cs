// Unity stand-in: the part a host drives: the scene, one frame, a level's load.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
	public static List<GameObject> scene = new List<GameObject>();

	// Time, the click, Awake and Start of new behaviours, Update, LateUpdate.
	public static void PlayFrame(float a_deltaTime)
	{
		Time.deltaTime = a_deltaTime;
		Time.time += a_deltaTime;
		Time.timeSinceLevelLoad += a_deltaTime;
		Input.clicked?.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		foreach(MonoBehaviour behaviour in Behaviours(false))
		{
			behaviour.m_started = true;
			// Awake waits for the next frame, unlike Unity, which calls it on AddComponent.
			behaviour.Call("Awake");
			behaviour.Call("Start");
		}
		Behaviours(true).ForEach(a_behaviour => a_behaviour.Call("Update"));
		Behaviours(true).ForEach(a_behaviour => a_behaviour.Call("LateUpdate"));
		Input.escape = Input.mouseButtonDown = false;
		Input.clicked = null;
	}

	// Unloads the scene; the host then builds the level asked for.
	public static void LoadLevel()
	{
		scene.ToList().ForEach(Object.Destroy);
		Time.timeSinceLevelLoad = 0f;
		Application.levelToLoad = -1;
	}

	internal static IEnumerable<Component> Components() => scene.Where(a_object => a_object.activeInHierarchy).SelectMany(a_object => a_object.m_components);

	static List<MonoBehaviour> Behaviours(bool a_started) => Components().OfType<MonoBehaviour>().Where(a_behaviour => a_behaviour.m_started == a_started).ToList();
}
