// Stand-in for Unity's Quaternion: only the identity (the stand-in has no rotation).
namespace UnityEngine;

public struct Quaternion
{
	public static Quaternion identity { get { return new Quaternion(); } }
}
