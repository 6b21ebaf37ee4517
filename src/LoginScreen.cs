using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The login screen's face: its login button hands the typed id and password to
/// LoginServerConnection, its Facebook button the profile FBController signs in, and
/// OnValidateText shows what went wrong.
/// </summary>
public class LoginScreen : MonoBehaviour
{
	public static LoginScreen Instance;

	public InputField InputFieldUserId;
	public InputField InputFieldPassword;
	public Button ButtonLogin;
	public Button ButtonFacebook;
	public Text TxtValidation;

	public delegate void LoginButtonClicked (string UID, string PASSWORD);
	public static event LoginButtonClicked OnClickedLoginButton;

	public delegate void LoginButtonClickedNew (IDictionary DicInfo);
	public static event LoginButtonClickedNew OnClickedLoginButtonNew;

	void Awake ()
	{
		Instance = this;
	}

	FBController fbController = new FBController ();

	void Start ()
	{
		fbController.init ();
		ButtonFacebook.onClick.AddListener (() =>
		{
			fbController.StartFacebookLogin (DicUserData =>
			{
				if (OnClickedLoginButtonNew != null)
				{
					OnClickedLoginButtonNew (DicUserData);
				}
			}, OnValidateText);
		});

		ButtonLogin.onClick.AddListener (() =>
		{
			if (OnClickedLoginButton != null)
			{
				OnClickedLoginButton (InputFieldUserId.text, InputFieldPassword.text);
			}
		});
	}

	public void OnValidateText (string message)
	{
		TxtValidation.gameObject.SetActive (true);
		TxtValidation.text = message;
	}
}
