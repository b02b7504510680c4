// Stand-in for Unity's DistanceJoint2D: only whether it holds (enabled).
namespace UnityEngine;

public class DistanceJoint2D : Behaviour
{
}
