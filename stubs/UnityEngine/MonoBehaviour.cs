// Unity stand-in.
namespace UnityEngine;

public class MonoBehaviour : Component
{
	internal bool m_started;
}
