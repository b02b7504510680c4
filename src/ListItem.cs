using UnityEngine;
using UnityEngine.UI;

public class ListItem : MonoBehaviour {
    
    public Text number;
    public Text text;

    GameObject miniMan;

    public void SetItem(int num, float distance, GameObject miniManObj, int manIndex)
    {
        number.text = num.ToString() + ".";
        // Distance is shown with no decimals, followed by the character index in brackets.
        text.text = distance.ToString("0.") + " (" + manIndex + ")";

        // The copy shown by an earlier opening of the list goes before a new one is placed.
        if (miniMan != null)
        {
            Destroy(miniMan);
        }

        if (miniManObj != null)
        {
            // A copy of the prefab is placed under this row, 150 units right of the anchor; a null
            // prefab shows text only.
            miniMan = Instantiate(miniManObj);
            miniMan.transform.SetParent(transform, false);
            miniMan.GetComponent<RectTransform>().anchoredPosition = new Vector2(150, 0);
        }
    }

}
