/*
 * Sets the vertical velocity of characters and destructible objects entering its trigger to
 * windCoeff, pointing down when the parent Instantiator is inverted.
 */
using UnityEngine;

public class Wind : MonoBehaviour {

    public float windCoeff = 150;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        Rigidbody2D rb2d = null;
        if (other.tag == "Miniman")
        {
            // A character's body is looked up among its children; other tags leave rb2d null, and
            // ChangeSpeed then does nothing.
            rb2d = other.gameObject.GetComponentInChildren<Rigidbody2D>();
        }
        else if (other.tag == "Destructible")
        {
            rb2d = other.gameObject.GetComponent<Rigidbody2D>();
        }
        ChangeSpeed(rb2d);
    }

    void ChangeSpeed(Rigidbody2D rigidBody)
    {
        if (rigidBody)
        {
            int k = GetComponentInParent<Instantiator>().selfInverted ? -1 : 1;

            Vector2 v = rigidBody.velocity;
            v.y = windCoeff*k;
            rigidBody.velocity = v;
        }
    }
}
