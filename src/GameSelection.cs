/*
 * Lobby script whose handlers are wired to four static events from other popups and the purchaser.
 * The handlers are added on enable and removed on disable, so they only fire while the lobby is
 * active. The shop flow runs as follows: fetching the plan listing fills both the popup and the
 * purchaser, picking an item starts a purchase by plan id, and the purchase event shows the
 * outcome in the info popup. The profile picture index comes from PlayerPrefs at Start and is then
 * updated from the picture popup's event.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby: enters the chosen game through the Loading scene, opens the shop and hands its
/// plans to BuyChips and InAppPurchaser, buys the plan the player picks, checks referral codes,
/// and shows the chosen profile picture.
/// </summary>
public class GameSelection : MonoBehaviour
{
	public static GameSelection Instance;

	public GameObject BuyChipsPopupObj;
	public GameObject ClaimReferralPopupObj;
	public InfoPopup InfoPopupObj;
	public SelectProfilePicPopup ProfilePicPopup;
	public Image ImageProfilePic;

	/// <summary>
	/// The code the player shares: the player's own id.
	/// </summary>
	public string refral_code;

	[System.Serializable]
	class ApiResult
	{
		public string status;
	}

	void OnEnable ()
	{
		// Set on each enable, so Instance points at the most recently enabled lobby.
		Instance = this;
		InAppItem.InAppItemSelected += OnInAppItemSelected;
		InAppPurchaser.InAppItemPurchased += OnInAppItemPurchased;
		SelectProfilePicPopup.ProfilePicSelected += OnProfilePicSelected;
		FreeChipsPopup.ReferralButtonClicked += OnReferralButtonClicked;
	}

	/// <summary>
	/// Each removal matches an add in OnEnable; otherwise the static events would keep calling this
	/// object after it is disabled or destroyed.
	/// </summary>
	void OnDisable ()
	{
		InAppItem.InAppItemSelected -= OnInAppItemSelected;
		InAppPurchaser.InAppItemPurchased -= OnInAppItemPurchased;
		SelectProfilePicPopup.ProfilePicSelected -= OnProfilePicSelected;
		FreeChipsPopup.ReferralButtonClicked -= OnReferralButtonClicked;
	}

	void Start ()
	{
		refral_code = PlayerPrefs.GetString (GameModel.KEY_userid);
		ProfilePicPopup.SelectedIndex = PlayerPrefs.GetInt ("PlayerProfilePicIndex");
		// GetInt returns 0 when nothing is stored, so a first run shows the first picture; a
		// stored index past the end of ArrImages would throw here.
		ImageProfilePic.sprite = ProfilePicPopup.ArrImages [ProfilePicPopup.SelectedIndex].sprite;
	}

	void SelectGame (SelectedGame game)
	{
		SoundManager.mSoundManager.PlayButtonSound ();
		GameModel.mSelectedGame = game;
		GameModel.GameCommingFromLogin = false;
		Application.LoadLevel ("Loading");
	}

	public void OnClickRoulette ()
	{
		SelectGame (SelectedGame.roulette);
	}

	public void OnClickCrownAndAnchor ()
	{
		SelectGame (SelectedGame.CrownAndAnchor);
	}

	public void OnClickMagicalCompass ()
	{
		SelectGame (SelectedGame.MagicalCompass);
	}

	/// <summary>
	/// Opens the shop and fetches the plans for this device.
	/// </summary>
	public void OnClickBuyChips ()
	{
		SoundManager.mSoundManager.PlayButtonSound ();
		BuyChipsPopupObj.SetActive (true);
		BuyChips buyChips = BuyChipsPopupObj.GetComponent<BuyChips> ();
		buyChips.TextLoading.gameObject.SetActive (true);
		// The listing is always requested with "android"; on failure the error message replaces
		// the loading text, which stays visible.
		RestClient.mRestClient.GetInAppListing ("android", (string response) => {
			// The same list goes to the popup and the purchaser, so the plans shown match the
			// products set up for purchase.
			ArrayList ArrItems = new ArrayList (JsonUtility.FromJson<Purchase.PurchaseModel> (response).data);
			buyChips.ShowItems (ArrItems);
			InAppPurchaser.mInAppPurchaser.InitializeProducts (ArrItems);
		}, (string message) => {
			buyChips.TextLoading.text = message;
		});
	}

	void OnInAppItemSelected (InAppItem SelectedItem)
	{
		SoundManager.mSoundManager.PlayButtonSound ();
		// Only the plan id is passed; the result comes back later through InAppItemPurchased.
		InAppPurchaser.mInAppPurchaser.BuyProductID (SelectedItem.PlanId);
	}

	void OnInAppItemPurchased (bool IsSuccess, string PlanId, string receipt)
	{
		// PlanId and receipt are ignored; only the success flag picks the message.
		ShowInfo ("Buy Chips", IsSuccess ? "Your chips have been added." : "The purchase did not go through.");
	}

	void OnProfilePicSelected (int index, Image SelectedImage)
	{
		ImageProfilePic.sprite = SelectedImage.sprite;
		ProfilePicPopup.SelectedIndex = index;
	}

	void OnReferralButtonClicked ()
	{
		ClaimReferralPopupObj.SetActive (true);
	}

	/// <summary>
	/// Sends the code typed in ClaimReferralPopup to the backend and shows its answer there.
	/// </summary>
	public void CheckRefralPresantOrNot ()
	{
		ClaimReferralPopup popup = ClaimReferralPopupObj.GetComponent<ClaimReferralPopup> ();
		// The typed code is passed in both the second and third argument positions.
		RestClient.mRestClient.ClaimReferral (PlayerPrefs.GetString (GameModel.KEY_userid), ClaimReferralPopup.ReferalCode, ClaimReferralPopup.ReferalCode,
			(string response) => {
				popup.LoadingView.SetActive (false);
				// Any status other than the string "true", including a missing field, counts as
				// not claimed and shows the error text.
				bool claimed = JsonUtility.FromJson<ApiResult> (response).status == "true";
				(claimed ? popup.TxtSuccess : popup.TxtError).gameObject.SetActive (true);
			}, (string message) => {
				// A failed request looks the same to the player as a rejected code.
				popup.LoadingView.SetActive (false);
				popup.TxtError.gameObject.SetActive (true);
			});
	}

	void ShowInfo (string title, string message)
	{
		InfoPopupObj.TextTitle.text = title;
		InfoPopupObj.TextMessage.text = message;
		InfoPopupObj.gameObject.SetActive (true);
	}
}
