using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes itself with a click sound.
/// </summary>
public class SupportPopup : MonoBehaviour
{
	public Button ButtonClose;
	// Use this for initialization
	void Start ()
	{
		ButtonClose.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
