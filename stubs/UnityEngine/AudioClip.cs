// Stand-in for Unity's AudioClip: a named blank sound.
namespace UnityEngine;

public class AudioClip : Object
{
}
