// Unity stand-in.
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object
{
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> m_components = new List<Component>();

	public GameObject(string a_name)
	{
		name = a_name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public bool activeInHierarchy => activeSelf && !m_destroyed && (null == transform.parent || transform.parent.gameObject.activeInHierarchy);
	public Renderer renderer => GetComponent<Renderer>();

	/// <summary>
	/// Only sets the flag; Unity also sends OnEnable or OnDisable.
	/// </summary>
	public void SetActive(bool a_active) => activeSelf = a_active;

	public T AddComponent<T>() where T : Component, new()
	{
		// Awake waits for the next frame here, while Unity calls it inside AddComponent.
		T component = new T { gameObject = this };
		m_components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => (T)m_components.Find(a_component => a_component is T);

	// An active object of that name.
	public static GameObject Find(string a_name) => Engine.scene.Find(a_object => a_object.name == a_name && a_object.activeInHierarchy);

	// Calls that method on each component that has it.
	public void SendMessage(string a_method, SendMessageOptions a_options)
	{
		foreach(Component component in m_components.ToArray())
			component.Call(a_method);
	}
}
