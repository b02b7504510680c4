// Stand-in for Unity's Coroutine: the handle StartCoroutine returns.
namespace UnityEngine;

public class Coroutine
{
}
