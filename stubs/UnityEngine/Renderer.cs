// Unity stand-in.
namespace UnityEngine;

public class Renderer : Component
{
	public bool enabled = true;
	public Material sharedMaterial;

	/// <summary>
	/// Shares the material; Unity's getter makes a copy.
	/// </summary>
	public Material material { get => sharedMaterial; set => sharedMaterial = value; }
}
