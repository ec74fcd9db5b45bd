// Unity stand-in.
using System;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public string name;
	internal bool m_destroyed;

	// `if(obj)`: false for null or destroyed.
	public static implicit operator bool(Object a_object) => null != a_object && !a_object.m_destroyed;

	public static Object FindObjectOfType(Type a_type) => Engine.Components().FirstOrDefault(a_type.IsInstanceOfType);

	public static void Destroy(Object a_object)
	{
		// Takes only GameObjects and destroys them at once; Unity also takes components and
		// destroys at frame end.
		GameObject gameObject = (GameObject)a_object;
		foreach(Transform child in gameObject.transform.m_children)
			Destroy(child.gameObject);
		gameObject.m_destroyed = true;
		Engine.scene.Remove(gameObject);
	}

	public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
	{
		GameObject copy = new GameObject(a_original.name + "(Clone)");
		copy.transform.position = a_position;
		return copy;
	}
}
