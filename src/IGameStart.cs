using UnityEngine;

/// <summary>
/// A script that starts with the game: while enabled, its GameStart is subscribed to MenuManager.gameStartEvent.
/// </summary>
public abstract class IGameStart : MonoBehaviour {

	protected abstract void GameStart();

	void OnEnable(){
		MenuManager.gameStartEvent += GameStart;
	}

	void OnDisable(){
		MenuManager.gameStartEvent -= GameStart;
	}
}
