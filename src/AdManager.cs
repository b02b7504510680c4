using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads over the ad service: an interstitial every few started games, and a rewarded ad that pays coins.
/// </summary>
public class AdManager {

	public static readonly AdManager Instance = new AdManager();

	public const int gamesPerAd = 3;
	public const int rewardCoins = 50;

	public void ShowNormalAd(){
		if (RandomProvider.adsCounter % gamesPerAd == 0 && Advertisement.IsReady())
			Advertisement.Show();
	}

	public bool isRewardedAdReady(){
		return Advertisement.IsReady("rewardedVideo");
	}

	public void ShowRewardedAd(){
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleRewardedResult;
		Advertisement.Show("rewardedVideo", options);
	}

	private void HandleRewardedResult(ShowResult result){
		if (result == ShowResult.Finished){
			MenuManager.menuManager.UpdateGotCoin(rewardCoins);
			MenuManager.menuManager.CheckRebornButtonEnable();
		}
	}
}
