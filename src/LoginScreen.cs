using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The login screen's face: its login button hands the typed id and password to
/// LoginServerConnection, and OnValidateText shows what the server answered.
/// </summary>
public class LoginScreen : MonoBehaviour
{
	public static LoginScreen Instance;

	public InputField InputFieldUserId;
	public InputField InputFieldPassword;
	public Button ButtonLogin;
	public Text TxtValidation;

	public delegate void LoginButtonClicked (string UID, string PASSWORD);
	public static event LoginButtonClicked OnClickedLoginButton;

	public delegate void LoginButtonClickedNew (IDictionary DicInfo);
	public static event LoginButtonClickedNew OnClickedLoginButtonNew;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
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
