using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A character's button in the CharacterSelector panel: its select button when owned, its buy button when affordable,
/// else its lock, a mark when it is the selected one, and its price.
/// </summary>
public class SelectorButton : MonoBehaviour {

	public int manIndex;
	public GameObject selectButton;
	public GameObject buyButton;
	public GameObject lockImage;
	public GameObject selectedMark;
	public Text priceText;

	private bool owned;
	private bool canBuy;
	private ManPrice price;

	void OnEnable(){
		LoadData();
		SetManStatus();
		DisplayPrice();
	}

	public void LoadData(){
		owned = MinimanMarket.Instance.IsOwned(manIndex);
		canBuy = MinimanMarket.Instance.CanBuy(manIndex);
		price = MinimanMarket.Instance.prices[manIndex];
	}

	public void SetManStatus(){
		selectButton.SetActive(owned);
		buyButton.SetActive(canBuy);
		lockImage.SetActive(!owned && !canBuy);
		selectedMark.SetActive(PrefsManager.MinimanIndex() == manIndex);
	}

	public void DisplayPrice(){
		priceText.text = owned ? "" : price.price + " " + price.resType;
	}
}
