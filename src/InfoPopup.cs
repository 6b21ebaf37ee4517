/*
 * Shows a titled message; OK, and the optional close button when assigned, play the click sound,
 * hide this popup and, when a GameSelection instance exists, also hide its claim-referral popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour
{
	public Button btnOk;
	public Text TextTitle;
	public Text TextMessage;
	public Button btnClose;
	
	// Use this for initialization
	void Start ()
	{
		if(btnClose != null)
		{
			btnClose.onClick.AddListener (() => {
				SoundManager.mSoundManager.PlayButtonSound();
				gameObject.SetActive (false);
				if(GameSelection.Instance != null)
					GameSelection.Instance.ClaimReferralPopupObj.SetActive(false);

			});
		}

		btnOk.onClick.AddListener (() => {
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
			if(GameSelection.Instance != null)
				GameSelection.Instance.ClaimReferralPopupObj.SetActive(false);
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
