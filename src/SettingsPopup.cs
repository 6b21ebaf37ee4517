/*
 * Runs the settings popup. Start shows the saved player id, wires the terms and rating links, and
 * turns the sounds and vibrate buttons into toggles whose state is a "true" or "false" string in
 * PlayerPrefs; each toggle swaps the button sprite between two Resources textures, sets the button
 * tag and saves at once. After wiring, Start writes "true" for missing settings and sets both
 * sprites from the stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPopup : MonoBehaviour
{
	public Button ButtonClose;
	public Button ButtonAboutus;
	public Button ButtonTermCondition;
	public Button ButtonSupport;
	public Button ButtonRateus;
	public Button ButtonSounds;
	public Button ButtonVibrate;

	public Text TextPlayerID;
	// Use this for initialization
	void Start ()
	{
		TextPlayerID.text = PlayerPrefs.GetString (GameModel.KEY_userid);

		ButtonClose.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});

		ButtonTermCondition.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			Application.OpenURL ("http://roulette-site.example/frontend/index.php/welcome/terms_and_conditions");
		});

		// The About and Support clicks only play the click sound here.
		ButtonAboutus.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
		});

		ButtonSupport.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
		});

		ButtonRateus.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();

			// iPhone opens the App Store app link; Android and every other platform open the
			// Android store page.
			if(Application.platform == RuntimePlatform.Android)
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lornevex.RouletteNew&hl=en");
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
				Application.OpenURL ("itms-apps://itunes.apple.com/us/app/latest-roulette/idYOUR_APP_STORE_ID?ls=1&mt=8");
			else
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lornevex.RouletteNew&hl=en");
		});

		ButtonVibrate.onClick.AddListener (() =>{

			SoundManager.mSoundManager.PlayButtonSound();

			// Any stored value other than "true", including a missing key, counts as off, so the
			// click turns vibration on.
			string vibrate = PlayerPrefs.GetString("vibrate");
			if(vibrate=="true") {
				// notification1 goes with the off value and notification2 with the on value; the
				// new sprite reuses the old sprite's rect and pivot.
				Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification1") as Texture2D;
				Sprite sprite = Sprite.Create (texture, ButtonVibrate.image.sprite.textureRect, ButtonVibrate.image.sprite.pivot);
				ButtonVibrate.image.sprite = sprite;
				// The tag mirrors the sprite: "1" with the off sprite, "0" with the on sprite.
				ButtonVibrate.tag = "1";                                                
				PlayerPrefs.SetString("vibrate","false");
				PlayerPrefs.Save();
			}
			else {
				// Vibrates once as feedback only when switching on.
				SoundManager.mSoundManager.PlayVibrate();
				Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification2") as Texture2D;
				Sprite sprite = Sprite.Create (texture, ButtonVibrate.image.sprite.textureRect, ButtonVibrate.image.sprite.pivot);
				ButtonVibrate.image.sprite = sprite;
				ButtonVibrate.tag = "0";                               
				PlayerPrefs.SetString("vibrate","true");
				PlayerPrefs.Save();
			}
		});
			        
			ButtonSounds.onClick.AddListener(()=>{
			string sound = PlayerPrefs.GetString("sounds");
			// The click sound plays only while sound is still on, just before turning it off;
			// switching on is silent.
			if(sound=="true") {
				SoundManager.mSoundManager.PlayButtonSound();

				Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification1") as Texture2D;
				Sprite sprite = Sprite.Create (texture, ButtonSounds.image.sprite.textureRect, ButtonSounds.image.sprite.pivot);
				ButtonSounds.image.sprite = sprite;
				ButtonSounds.tag = "1";
				PlayerPrefs.SetString("sounds","false");
				PlayerPrefs.Save();
			}
			else {
				Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification2") as Texture2D;
				Sprite sprite = Sprite.Create (texture, ButtonSounds.image.sprite.textureRect, ButtonSounds.image.sprite.pivot);
				ButtonSounds.image.sprite = sprite;
				ButtonSounds.tag = "0";
				PlayerPrefs.SetString("sounds","true");
				PlayerPrefs.Save();
			}
		});

		// The empty default marks a missing key; first run stores "true", and since the local copy
		// stays empty the else branch shows the on sprite.
		string sound = PlayerPrefs.GetString("sounds",string.Empty);

		if(string.IsNullOrEmpty(sound))
		{
			PlayerPrefs.SetString("sounds","true");
			PlayerPrefs.Save();
		}

		if(sound=="false") {
			Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification1") as Texture2D;
			Sprite sprite = Sprite.Create (texture, ButtonSounds.image.sprite.textureRect, ButtonSounds.image.sprite.pivot);
			ButtonSounds.image.sprite = sprite;
			ButtonSounds.tag = "1";
		}
		else {
			Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification2") as Texture2D;
			Sprite sprite = Sprite.Create (texture, ButtonSounds.image.sprite.textureRect, ButtonSounds.image.sprite.pivot);
			ButtonSounds.image.sprite = sprite;
			ButtonSounds.tag = "0";
		}

		// Same first-run default for vibrate: a missing key is saved as "true" and shown as on.
		string vib = PlayerPrefs.GetString("vibrate",string.Empty);
		if(string.IsNullOrEmpty(vib))
		{
			PlayerPrefs.SetString("vibrate","true");
			PlayerPrefs.Save();
		}

		if(vib=="false") {
			Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification1") as Texture2D;
			Sprite sprite = Sprite.Create (texture, ButtonVibrate.image.sprite.textureRect, ButtonVibrate.image.sprite.pivot);
			ButtonVibrate.image.sprite = sprite;
			ButtonVibrate.tag = "1";
		}
		else {
			Texture2D texture = Resources.Load ("2-Prefabs/Popup/notification2") as Texture2D;
			Sprite sprite = Sprite.Create (texture, ButtonVibrate.image.sprite.textureRect, ButtonVibrate.image.sprite.pivot);
			ButtonVibrate.image.sprite = sprite;
			ButtonVibrate.tag = "0";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
