// Stand-in for Easy Font's 3D text component: holds its text and colour, draws nothing.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text;
	public Color FontColorBottom;
}
