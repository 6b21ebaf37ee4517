/*
 * When the take button is disabled, a click on this object parses its name as an integer into
 * GameModel.mSelectedCoin, optionally vibrates, then raises the static OnClicked event.
 */
using UnityEngine;

public class CoinSelection : MonoBehaviour {
	public delegate void ClickAction();

	public static event ClickAction OnClicked;
	// Use this for initialization
	void Start () {
		Debug.Log("in CoinSelection");
	}


	void OnMouseDown() {
		Debug.Log("Come Inn Coin Selection");
		if(!GameModel.IsTakeButtonEnable)
		{
		
			Debug.Log("Come Inn 22");
			GameModel.mSelectedCoin = int.Parse (gameObject.name);
			if(OnClicked != null) {
				if (PlayerPrefs.GetString ("vibrate") == "true") {
					SoundManager.mSoundManager.PlayVibrate ();
				}
				OnClicked();
			} 
		
		
		}

	}
}
