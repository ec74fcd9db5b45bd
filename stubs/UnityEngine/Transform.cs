// Unity stand-in; only Rotate turns it.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	public Vector3 position;
	public Vector3 eulerAngles;
	public Vector3 localScale = new Vector3(1f, 1f, 1f);
	public Transform parent;
	internal List<Transform> m_children = new List<Transform>();

	/// <summary>
	/// Fixed axes that ignore eulerAngles, unlike Unity.
	/// </summary>
	public Vector3 up => new Vector3(0f, 1f, 0f);
	public Vector3 forward => new Vector3(0f, 0f, 1f);

	public void SetParent(Transform a_parent)
	{
		parent = a_parent;
		a_parent.m_children.Add(this);
	}

	public Transform Find(string a_name) => m_children.Find(a_child => a_child.gameObject.name == a_name);

	public void Rotate(float a_x, float a_y, float a_z) => eulerAngles += new Vector3(a_x, a_y, a_z);
}
