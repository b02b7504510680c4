/*
 * On a reborn run counts down 3, 2, 1 once a second and then starts the game; otherwise shows a
 * tap prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class RebornAutoStarter : MonoBehaviour {

	public Text text;

	private int count;

	void Start () {
		if (RandomProvider.isReborn){
			count = 3;
			CountDown();
		}else{
			text.text = "TAP   TO   PLAY";
		}
	}

	private void CountDown(){
		if (count > 0){
			text.text = "START  IN  " + count;
			Invoke("CountDown", 1f);
		}else{
			MenuManager.menuManager.StartGame();
		}
		count = count - 1;
	}
}
