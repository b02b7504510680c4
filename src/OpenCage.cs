/*
 * Releases the cage at game start by disabling its distance joint.
 */
using UnityEngine;

public class OpenCage : IGameStart {

	private DistanceJoint2D joint;

	void Awake(){
		joint = GetComponent<DistanceJoint2D>();
	}

	protected override void GameStart(){
		joint.enabled = false;
	}
}
