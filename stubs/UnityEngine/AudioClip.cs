// Unity stand-in: a named blank asset.
namespace UnityEngine;

public class AudioClip : Object
{
}
