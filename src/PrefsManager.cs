/*
 * Keeps the coin count, the selected character's index and the hard-mode flag in PlayerPrefs under
 * three keys. When a key is unset, the defaults are 0 coins, character 0 and hard mode off.
 */
using UnityEngine;

/// <summary>
/// Coins, the selected character and hard mode, kept in PlayerPrefs.
/// </summary>
public class PrefsManager {

	const string coinsKey = "COINS";
	const string manKey = "MINIMAN";
	const string hardModeKey = "HARDMODE";

	public static int CurrentCoinCount(){
		return PlayerPrefs.GetInt(coinsKey, 0);
	}

	/// <summary>
	/// Reads the stored total, adds count and writes it back, returning the new total. A negative
	/// count spends coins: with 300 stored, MinimanMarket paying 100 calls AddCoin(-100) and 200 is
	/// stored and returned.
	/// </summary>
	public static int AddCoin(int count){
		int coins = CurrentCoinCount() + count;
		PlayerPrefs.SetInt(coinsKey, coins);
		return coins;
	}

	public static void MinimanSet(int index){
		PlayerPrefs.SetInt(manKey, index);
	}

	public static int MinimanIndex(){
		return PlayerPrefs.GetInt(manKey, 0);
	}

	public static void SetHardMode(bool isHardMode){
		PlayerPrefs.SetInt(hardModeKey, isHardMode ? 1 : 0);
	}

	public static bool isHardMode(){
		return PlayerPrefs.GetInt(hardModeKey, 0) == 1;
	}

	public static void Add100CoinsCheat(){
		AddCoin(100);
	}

	public static void ClearCoinsCheat(){
		PlayerPrefs.SetInt(coinsKey, 0);
	}

	/// <summary>
	/// Wipes every PlayerPrefs key, not just these three, so the MINIMANOWNED flags and
	/// SCHALLENGENUMBER go back to their defaults as well.
	/// </summary>
	public static void ClearAllCheat(){
		PlayerPrefs.DeleteAll();
	}
}
