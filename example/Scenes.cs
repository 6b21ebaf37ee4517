// The host's part: what each scene holds. Unity builds a scene from its scene file; here each
// builder makes the scene's objects with the components and Inspector values its scripts read.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers a builder under every scene name the game loads.</summary>
    public static void Register()
    {
        Engine.Scenes["Login"] = Login;
        Engine.Scenes["Loading"] = Loading;
        Engine.Scenes["GameSelection"] = () => { };
        Engine.Scenes["MobileGamePlay"] = () => { };
        Engine.Scenes["Crown&AnchorGamePlay"] = () => { };
        Engine.Scenes["MagicCompassGamePlay"] = () => { };
    }

    // ---- building blocks -----------------------------------------------------------------

    public static GameObject Node(string name, GameObject parent = null, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    public static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject go = Node(name, parent);
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static InputField Field(string name, GameObject parent) => Node(name, parent).AddComponent<InputField>();
    public static Toggle Check(string name, GameObject parent) => Node(name, parent).AddComponent<Toggle>();

    /// <summary>A button with its image and its label as first child; a scene's own wiring goes in onClick.</summary>
    public static Button Press(string name, GameObject parent, UnityEngine.Events.UnityAction onClick = null)
    {
        Button button = Node(name, parent, typeof(Image)).AddComponent<Button>();
        button.image = button.GetComponent<Image>();
        button.image.sprite = Sprite.Create(new Texture2D(64, 32), new Rect(0, 0, 64, 32), new Vector2(0.5f, 0.5f));
        Label(name + "Text", button.gameObject, name);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>The objects the first scene keeps for the whole game, made once.</summary>
    static void Kept()
    {
        if (GameModel.mGameModel != null) return;
        Node("GameModel", null, typeof(GameModel));
        SoundManager sounds = Node("SoundManager", null, typeof(AudioSource)).AddComponent<SoundManager>();
        sounds.SoundClip = Enumerable.Range(0, 11).Select(i => new AudioClip { name = "Sound" + i }).ToArray();
        Node("InternetAvailability", null, typeof(InternetAvailability));
    }

    // ---- scenes --------------------------------------------------------------------------

    static void Login()
    {
        Kept();
        Node("EventSystem", null, typeof(EventSystem));
        GameObject canvas = Node("Canvas");
        GameObject server = Node("LoginServerConnection");
        LoginServerConnection login = server.AddComponent<LoginServerConnection>();
        LoginScreen screen = server.AddComponent<LoginScreen>();

        GameObject loginPanel = Panel("LoginPanel", canvas);
        GameObject forgetPanel = Panel("ForgetPanel", canvas, false);
        GameObject registerPanel = Panel("RegisterPanel", canvas, false);
        login.LoginPanel = loginPanel;
        login.ForgetPanel = forgetPanel;

        screen.InputFieldUserId = login.LoginEmail = Field("UserId", loginPanel);
        screen.InputFieldPassword = login.LoginPassword = Field("Password", loginPanel);
        login.remember = Check("Remember", loginPanel);
        screen.ButtonLogin = Press("Login", loginPanel);
        screen.ButtonFacebook = Press("Facebook", loginPanel);
        Press("ForgotPassword", loginPanel, () => { loginPanel.SetActive(false); forgetPanel.SetActive(true); });
        Press("Register", loginPanel, () => { loginPanel.SetActive(false); registerPanel.SetActive(true); });

        login.ForgetPassEmail = Field("ForgotEmail", forgetPanel);
        Press("SendPassword", forgetPanel, login.ForgetPassword);
        Press("ForgotBack", forgetPanel, () => { forgetPanel.SetActive(false); loginPanel.SetActive(true); });

        login.email = Field("Email", registerPanel);
        login.password = Field("NewPassword", registerPanel);
        login.dob = Field("DateOfBirth", registerPanel);
        login.phonenumber = Field("Phone", registerPanel);
        login.address = Field("Address", registerPanel);
        Press("SignUp", registerPanel, login.SendCustomRegistrationRequest);
        Press("RegisterBack", registerPanel, () => { registerPanel.SetActive(false); loginPanel.SetActive(true); });

        login.Message = Panel("Message", canvas);
        Label("MessageText", login.Message);
        screen.TxtValidation = Label("Validation", canvas);
        screen.TxtValidation.gameObject.SetActive(false);

        login.UpgradeMsg = Panel("UpgradeMsg", canvas);
        Label("UpgradeText", login.UpgradeMsg, "A new version is out. Upgrade now?");
        Press("UpgradeYes", login.UpgradeMsg, login.OnClickAppUpgradeYesBtn);
        Press("UpgradeNo", login.UpgradeMsg, login.OnClickAppUpgradeNoBtn);
    }

    static void Loading()
    {
        Node("LoadingAllData", null, typeof(LoadingAllData));
        LoadingView view = Node("LoadingView").AddComponent<LoadingView>();
        view.loadingText = Label("LoadingText", view.gameObject, "Loading...");
        view.loadingImage = Node("LoadingImage", view.gameObject).AddComponent<Image>();
    }
}
