/*
 * Picks a random background colour, but reuses the stored one after a revival, so reborn runs keep
 * their colour.
 */
using UnityEngine;

public class camerafon : MonoBehaviour
{
	public Color32[] fonColors;
	void Start ()
	{

	    int colorIndex = Random.Range(0, fonColors.Length);
	    if (RandomProvider.isReborn)
	    {
	        colorIndex = RandomProvider.lastColor;
	    }

        GetComponent<Camera>().backgroundColor = fonColors[colorIndex];
	    RandomProvider.lastColor = colorIndex;
	}
}
