using UnityEngine;

/// <summary>
/// The character shop: one price per character index, in the order of the scenes' manList. A price in coins is paid;
/// the other totals are thresholds that are reached, not spent. Character 0 is owned from the start.
/// </summary>
public class MinimanMarket {

	public static readonly MinimanMarket Instance = new MinimanMarket();

	public readonly ManPrice[] prices = {
		new ManPrice(RESTYPE.COINS, 0),
		new ManPrice(RESTYPE.COINS, 100),
		new ManPrice(RESTYPE.COINS, 300),
		new ManPrice(RESTYPE.DISTANCE, 5000),
		new ManPrice(RESTYPE.FIREDEATHS, 50),
		new ManPrice(RESTYPE.PLAYS, 100)
	};

	private bool[] owned;
	private int[] resources;

	private MinimanMarket(){
		UpdateData();
	}

	public void UpdateData(){
		resources = new int[] {
			PrefsManager.CurrentCoinCount(),
			(int)PlayerPrefs.GetFloat(ScoreManager.totalDistanceKey, 0f),
			PlayerPrefs.GetInt(ScoreManager.fireDeathsKey, 0),
			PlayerPrefs.GetInt(ScoreManager.playsKey, 0)
		};
		owned = new bool[prices.Length];
		for (int i = 0; i < prices.Length; i++){
			owned[i] = i == 0 || PlayerPrefs.GetInt("MINIMANOWNED" + i, 0) == 1;
		}
	}

	public bool IsOwned(int manIndex){
		return owned[manIndex];
	}

	public bool CanBuy(int manIndex){
		return !owned[manIndex] && resources[(int)prices[manIndex].resType] >= prices[manIndex].price;
	}

	public bool CanBuyAnyMiniman(){
		for (int i = 0; i < prices.Length; i++){
			if (CanBuy(i))
				return true;
		}
		return false;
	}

	public void BuyMiniman(int manIndex){
		if (!CanBuy(manIndex))
			return;
		PlayerPrefs.SetInt("MINIMANOWNED" + manIndex, 1);
		if (prices[manIndex].resType == RESTYPE.COINS)
			PrefsManager.AddCoin(-prices[manIndex].price);
		UpdateData();
	}
}
