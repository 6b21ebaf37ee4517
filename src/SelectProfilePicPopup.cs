/*
 * Lets the player pick a profile picture from a grid. Each time the popup is shown it decides
 * whether the first slot is visible, fills that slot from a stored picture when the saved user
 * type is "facebook", and highlights only the SelectedIndex entry. Clicking an item saves its
 * index, raises ProfilePicSelected with the index and image, and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectProfilePicPopup : MonoBehaviour
{
	public Button ButtonClose;
	public int SelectedIndex;
	public Image[] ArrImages_Line, ArrImages;

	public delegate void ProfilePicItemSelected (int index, Image SelectedImage);

	public static event ProfilePicItemSelected ProfilePicSelected;

	void OnEnable()
	{
		string userType = PlayerPrefs.GetString (GameModel.KEY_userType_Saved);

		// Case-insensitive check; for any other saved user type the first slot's parent is hidden.
		if (userType.ToLower ().Equals ("facebook")) {
			ArrImages_Line [0].transform.parent.gameObject.SetActive (true);
			Texture2D texture = GameModel.ReadTextureFromPlayerPrefs ("FBImg");

			if(texture != null)
				ArrImages [0].sprite = Sprite.Create (texture,new Rect(0.0f,0.0f,texture.width,texture.height),ArrImages[0].sprite.pivot);
		} else {
			ArrImages_Line [0].transform.parent.gameObject.SetActive (false);
		}

		// Loops over ArrImages but indexes ArrImages_Line, so the line array must be at least as
		// long.
		for (int i = 0; i < ArrImages.Length; i++) {
			Image MyImage = ArrImages_Line [i];
			if (i == SelectedIndex) {
				MyImage.gameObject.SetActive (true);
			} else {
				MyImage.gameObject.SetActive (false);
			}
		}
	}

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

	public void ProfileItemClicked(int Index)
	{
		SoundManager.mSoundManager.PlayButtonSound();

		PlayerPrefs.SetInt ("PlayerProfilePicIndex", Index);
		PlayerPrefs.Save ();

		Image MyImage = ArrImages [Index];

		if (ProfilePicSelected != null) {
			ProfilePicSelected (Index, MyImage);
		}

		gameObject.SetActive (false);
	}
}
