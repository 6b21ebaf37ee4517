using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes itself with a click sound.
/// </summary>
public class BonusPopup : MonoBehaviour
{
	public Button ButtonOk;

	// Use this for initialization
	void Start ()
	{
		ButtonOk.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
