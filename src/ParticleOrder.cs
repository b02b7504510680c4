/*
 * Puts this object's UI image, if it has one, on the front sorting layer and its particle renderer
 * on the middle layer. Then it makes the object the first child of its parent.
 */
using UnityEngine;

public class ParticleOrder : MonoBehaviour {

	void Start () {
		UnityEngine.UI.Image img = GetComponent<UnityEngine.UI.Image>();
		if (img){
			Debug.Log(img);
			Debug.Log(img.GetComponent<Renderer>());
			img.GetComponent<Renderer>().sortingLayerName = "frontlayer";
			img.GetComponent<Renderer>().sortingOrder = 0;
		}
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "middlelayer";
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 0;
		transform.SetAsFirstSibling();
	}
}
