/*
 * Keeps this object at the ball's position offset by x_corr and y_corr each frame; while
 * externMove is set, only TransportTo moves it, which jumping uses during invincibility.
 */
using UnityEngine;

public class following : MonoBehaviour {

	public Transform ball;
	public float x_corr;
	public float y_corr;
    [HideInInspector]
    public bool externMove = false;

	void Start () {
	
	}

    public void TransportTo(Vector3 pos)
    {
        transform.position = pos;
    }

	// Update is called once per frame
	void Update () {

        if (!externMove)
        {
            transform.position = new Vector3(ball.transform.position.x + x_corr, ball.transform.position.y + y_corr,
                ball.transform.position.z);
        }
	}
}
