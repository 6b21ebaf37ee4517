/*
 * Lets the player enter a referral code. Each time the popup is shown it clears the field and
 * hides both messages and the loading view. OK with a non-empty code stores it in the static
 * ReferalCode, shows loading and asks GameSelection to check it, while an empty field shows the
 * error text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClaimReferralPopup : MonoBehaviour
{
	public Button ButtonOk;
	public Button ButtonClose;
	public InputField InputFieldCode;
	public Text TxtError, TxtSuccess;
	public GameObject LoadingView;

	public static string ReferalCode;

	public delegate void ReferralClaimed ();

	public static event ReferralClaimed ReferralClaimedSuccess;

	void OnEnable(){
		TxtSuccess.gameObject.SetActive (false);
		TxtError.gameObject.SetActive (false);
		InputFieldCode.text = string.Empty;

		LoadingView.SetActive (false);
	}

	// Use this for initialization
	void Start()
	{
		ButtonOk.onClick.AddListener(() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			TxtSuccess.gameObject.SetActive(false);
			TxtError.gameObject.SetActive(false);
			if( InputFieldCode.text != string.Empty)
			{
				// Stored before the field is blanked, since the check call comes after the
				// clearing.
				ReferalCode = InputFieldCode.text;
				LoadingView.SetActive (true);
				InputFieldCode.text = string.Empty;
				GameSelection.Instance.CheckRefralPresantOrNot ();
			}
			else
			{
				TxtSuccess.gameObject.SetActive(false);
				TxtError.gameObject.SetActive(true);
				InputFieldCode.text = string.Empty;
			}
		});

		ButtonClose.onClick.AddListener(() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive(false);
		});
	}

	// Update is called once per frame
	void Update() {
		
	}
}
