// Unity stand-in.
namespace UnityEngine;

public class TextMesh : Component
{
	public string text;
}
