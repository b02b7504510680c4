/*
 * Runs the character selection panel. MainMenuManager opens it through ShowPanel, which refreshes
 * the coin count and activates it, and each enabling asks MinimanMarket to refresh its data.
 * Buying takes two steps: ShowBuyDialog remembers the index, then BuyMiniMan buys that index and
 * selects it. After any select or buy, every child SelectorButton reloads its data, status and
 * price.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelector : MonoBehaviour
{
    public GameObject characterSelectorButton;
    public GameObject selector;
    public GameObject buyDialog;
    public Text coinsDisplay;
    

    int miniManToBuy;

    GameObject[] manList;

    void Start()
    {

    }

    void OnEnable()
    {
        MinimanMarket.Instance.UpdateData();
    }

    public void ShowPanel(GameObject[] manList)
    {
        this.manList = manList;
        UpdateCoins();
        gameObject.SetActive(true);
    }

    public void HidePanel()
    {
        gameObject.SetActive(false);
    }

    public void SelectMiniman(int manIndex)
    {
        PrefsManager.MinimanSet(manIndex);
        Debug.Log("SelectMiniman"); 
        FindObjectOfType<Creator>().InstantiateMiniman(false);
        ResetButtonStatus();
    }

    public void ShowBuyDialog(int manIndex)
    {
        // Kept until BuyMiniMan runs, so the dialog's confirm button needs no argument.
        miniManToBuy = manIndex;
        buyDialog.SetActive(true);
    }

    public void HideBuyDialog()
    {
        buyDialog.SetActive(false);
    }

    public void BuyMiniMan()
    {
        MinimanMarket.Instance.BuyMiniman(miniManToBuy);
        ResetButtonStatus();
        UpdateCoins();
        // Selecting right after buying saves the index and spawns that character at once.
        SelectMiniman(miniManToBuy);
        buyDialog.SetActive(false);
    }

    void UpdateCoins()
    {
        coinsDisplay.text = PrefsManager.CurrentCoinCount().ToString();
    }

    void ResetButtonStatus()
    {
        SelectorButton[] buttonList = GetComponentsInChildren<SelectorButton>();
        foreach (SelectorButton button in buttonList)
        {
            button.LoadData();
            button.SetManStatus();
            button.DisplayPrice();
        }
    }
}
