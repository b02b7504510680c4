// Stand-in for Unity's SpriteRenderer: a blank sprite.
namespace UnityEngine;

public class SpriteRenderer : Renderer
{
}
