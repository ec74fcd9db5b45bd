// Unity stand-in.
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;
	public Renderer renderer => gameObject.renderer;
	public AudioSource audio => gameObject.GetComponent<AudioSource>();

	public void SendMessage(string a_method, SendMessageOptions a_options) => gameObject.SendMessage(a_method, a_options);

	// Calls its method of that name, if any, while its object is active.
	internal void Call(string a_method)
	{
		MethodInfo method = GetType().GetMethod(a_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(null != method && gameObject.activeInHierarchy)
			method.Invoke(this, null);
	}
}
