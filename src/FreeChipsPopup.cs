/*
 * Offers free chips through referrals. Start publishes this component as the static Instance,
 * shows the saved user id and wires the close button. The share handler builds a message from
 * GameSelection's referral code and a store link and hands it to the NativeShare component on the
 * same object, while the claim handler only raises the static ReferralButtonClicked event for
 * subscribers.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeChipsPopup : MonoBehaviour
{
	public string ReferralCode;
	public Button ButtonClose;

	public Text TextReferralCode;

	public delegate void ReferralButtonDidClicked ();

	public static event ReferralButtonDidClicked ReferralButtonClicked;

	public static FreeChipsPopup Instance;
	// Use this for initialization
	void Start ()
	{
		Instance = this;

		TextReferralCode.text = PlayerPrefs.GetString (GameModel.KEY_userid);

		ButtonClose.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});
	}
	public void SharedButtonClicked()
	{
		// Goes through the static Instance, the popup whose Start ran last, which need not be this
		// one.
		Instance.ShareReferalCode(GameSelection.Instance.refral_code);

		SoundManager.mSoundManager.PlayButtonSound();
	}

	public void ShareReferalCode(string refral_code)
	{
		string playStoreURL = string.Empty;

		if(Application.platform == RuntimePlatform.Android)
			playStoreURL = "https://play.google.com/store/apps/details?id=com.lornevex.RouletteNew&hl=en";

		// iPhone builds get the App Store link and all other platforms the Android store link.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			playStoreURL = "https://itunes.apple.com/us/app/latest-roulette/idYOUR_APP_STORE_ID?ls=1&mt=8";
		else
			playStoreURL = "https://play.google.com/store/apps/details?id=com.lornevex.RouletteNew&hl=en";

		string shareString = "Hey! Download the Latest Roulette - A Casino Game App in town! Install & enter my referral code "+ refral_code +" and both of us will get 3000 coins free!! Click here \n" + playStoreURL;

		// The share call below throws if no NativeShare component sits on this object.
		NativeShare share = GetComponent<NativeShare>();
		share.ShareMessage = shareString;
		Debug.Log(share.ShareMessage);
		share.Share();
	
	}

	public void ClaimReferralButtonClicked()
	{
		SoundManager.mSoundManager.PlayButtonSound();

		if (ReferralButtonClicked != null)
		{
			ReferralButtonClicked ();
		}
	}
}
