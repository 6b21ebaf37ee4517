using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cancel plays a click sound and hides the popup; OK only hides it.
/// </summary>
public class LogoutConfirm : MonoBehaviour
{
	public Button btnCancel;
	public Button btnOk;
	
	// Use this for initialization
	void Start ()
	{
		btnCancel.onClick.AddListener (() => {
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});

		btnOk.onClick.AddListener (() => {
			gameObject.SetActive (false);
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
