// The host's part: what each scene holds. Unity builds a scene from its scene file; here each
// builder makes the scene's objects with the components and Inspector values its scripts read.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The web backend's address, RestClient's base address.</summary>
    public static string WebBase = "http://127.0.0.1:9934/frontend/";

    /// <summary>Registers a builder under every scene name the game loads, and the prefabs Resources finds.</summary>
    public static void Register()
    {
        // Each key must match the scene name the game asks for. Roulette is registered as
        // "MobileGamePlay" and the two dice tables use their gameplay names.
        Engine.Scenes["Login"] = Login;
        Engine.Scenes["Loading"] = Loading;
        Engine.Scenes["GameSelection"] = GameSelection;
        Engine.Scenes["MobileGamePlay"] = Roulette;
        Engine.Scenes["Crown&AnchorGamePlay"] = CrownAndAnchor;
        Engine.Scenes["MagicCompassGamePlay"] = MagicalCompass;
        Engine.Scenes["Landing"] = Landing;
        // The factory makes a parentless button that carries InAppItem, with Chips and Money
        // labels as its fields.
        Engine.Assets["2-Prefabs/InAppItem/In-app-Item"] = Engine.Asset(() =>
        {
            Button button = Press("In-app-Item", null);
            InAppItem item = button.gameObject.AddComponent<InAppItem>();
            item.TextChips = Label("Chips", button.gameObject);
            item.TextMoney = Label("Money", button.gameObject);
            return button.gameObject;
        });
    }

    // ---- building blocks -----------------------------------------------------------------

    public static GameObject Node(string name, GameObject parent = null, params System.Type[] components)
    {
        // The listed components are added when the object is created. A null parent leaves the
        // object at the scene root.
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    public static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject go = Node(name, parent);
        // The active flag is set after parenting, so an inactive panel starts hidden along with
        // all its children.
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        // The Text sits on a new child of parent, not on the parent itself.
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>An input field whose typed text shows in its label, its first child.</summary>
    public static InputField Field(string name, GameObject parent)
    {
        InputField field = Node(name, parent).AddComponent<InputField>();
        // The label is the field's first child, named after the field with a "Text" suffix.
        field.textComponent = Label(name + "Text", field.gameObject);
        return field;
    }
    public static Toggle Check(string name, GameObject parent) => Node(name, parent).AddComponent<Toggle>();

    /// <summary>A button with its image and its label as first child; a scene's own wiring goes in onClick.</summary>
    public static Button Press(string name, GameObject parent, UnityEngine.Events.UnityAction onClick = null)
    {
        // The Image is requested through Node, so it exists before Button is added and can be read
        // back as button.image.
        Button button = Node(name, parent, typeof(Image)).AddComponent<Button>();
        button.image = button.GetComponent<Image>();
        // Every button gets its own new 64×32 texture.
        button.image.sprite = Sprite.Create(new Texture2D(64, 32), new Rect(0, 0, 64, 32), new Vector2(0.5f, 0.5f));
        // The label shows the button's own name.
        Label(name + "Text", button.gameObject, name);
        // With no onClick, the button has no listener until a caller adds one, as WireButtons
        // does.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>The objects the first scene keeps for the whole game, made once.</summary>
    static void Kept()
    {
        // Both Login and Landing call Kept. The early return depends on GameModel.mGameModel
        // alone, not on the objects made below.
        if (GameModel.mGameModel != null) return;
        Node("GameModel", null, typeof(GameModel));
        SoundManager sounds = Node("SoundManager", null, typeof(AudioSource)).AddComponent<SoundManager>();
        // This tag is the one the gameplay scenes look up with FindGameObjectWithTag.
        sounds.tag = "SoundHandler";
        // There are eleven clips, named Sound0 to Sound10.
        sounds.SoundClip = Enumerable.Range(0, 11).Select(i => new AudioClip { name = "Sound" + i }).ToArray();
        Node("InternetAvailability", null, typeof(InternetAvailability));
        // BaseUrl takes the current value of WebBase. Assigning WebBase after Kept has run does
        // not change this client.
        Node("RestClient", null, typeof(RestClient)).GetComponent<RestClient>().BaseUrl = WebBase;
        InAppPurchaser purchaser = Node("InAppPurchaser").AddComponent<InAppPurchaser>();
        purchaser.LoadingView = Label("PurchaseLoading", purchaser.gameObject, "Please wait...").gameObject;
    }

    /// <summary>A popup, hidden until a button opens it, with the Button that opens it.</summary>
    static T Popup<T>(string name, GameObject parent, string opener = null) where T : MonoBehaviour
    {
        // The popup starts hidden. Its opener button, when named, is a sibling placed under the
        // same parent.
        GameObject popup = Panel(name, parent, false);
        // The lambda captures this popup, so each opener shows only its own popup. With no opener,
        // the caller wires its own button.
        if (opener != null) Press(opener, parent, () => popup.SetActive(true));
        // Callers get the script component, not the popup's GameObject.
        return popup.AddComponent<T>();
    }

    // ---- scenes --------------------------------------------------------------------------

    static void Login()
    {
        Kept();
        // The EventSystem is made here, beside the objects that Kept keeps.
        Node("EventSystem", null, typeof(EventSystem));
        GameObject canvas = Node("Canvas");
        GameObject server = Node("LoginServerConnection");
        LoginServerConnection login = server.AddComponent<LoginServerConnection>();
        // LoginServerConnection and LoginScreen share one object.
        LoginScreen screen = server.AddComponent<LoginScreen>();

        // Only the login panel starts visible. Forget and Register start hidden, and the buttons
        // below swap them.
        GameObject loginPanel = Panel("LoginPanel", canvas);
        GameObject forgetPanel = Panel("ForgetPanel", canvas, false);
        GameObject registerPanel = Panel("RegisterPanel", canvas, false);
        login.LoginPanel = loginPanel;
        login.ForgetPanel = forgetPanel;

        // The chained assignment makes LoginScreen and LoginServerConnection read the same
        // InputField objects.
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

        // The message panel starts visible because Panel defaults to active.
        login.Message = Panel("Message", canvas);
        Label("MessageText", login.Message);
        screen.TxtValidation = Label("Validation", canvas);
        // The validation label starts hidden.
        screen.TxtValidation.gameObject.SetActive(false);

        // The upgrade prompt also starts visible, with its yes and no buttons wired to
        // LoginServerConnection.
        login.UpgradeMsg = Panel("UpgradeMsg", canvas);
        Label("UpgradeText", login.UpgradeMsg, "A new version is out. Upgrade now?");
        Press("UpgradeYes", login.UpgradeMsg, login.OnClickAppUpgradeYesBtn);
        Press("UpgradeNo", login.UpgradeMsg, login.OnClickAppUpgradeNoBtn);

        AppLogoMain logo = Node("AppLogo", canvas).AddComponent<AppLogoMain>();
        logo.ImageWheel = Node("LogoWheel", logo.gameObject).AddComponent<Image>();
        // There are four dots, and each gets the sprite that Resources loads from the given path.
        logo.ArrImageDot = Enumerable.Range(0, 4).Select(i => Node("Dot" + i, logo.gameObject).AddComponent<Image>()).ToArray();
        foreach (Image dot in logo.ArrImageDot) dot.sprite = Resources.Load<Sprite>("1-Texture/Resources_new/bulg_single");
    }

    static void GameSelection()
    {
        // Every lobby button below sits on the Lobby object and calls a GameSelection handler or
        // opens a popup.
        GameSelection lobby = Node("GameSelection").AddComponent<GameSelection>();
        GameObject canvas = Node("Lobby");
        Button roulette = Press("Roulette", canvas, lobby.OnClickRoulette);
        // The roulette button also carries AnimatedButton, which gets its own Button as the title
        // and a wheel image child.
        AnimatedButton animated = roulette.gameObject.AddComponent<AnimatedButton>();
        animated.ButtonTitle = roulette;
        animated.ImageWheel = Node("RouletteWheel", roulette.gameObject).AddComponent<Image>();
        Press("CrownAndAnchor", canvas, lobby.OnClickCrownAndAnchor);
        Press("MagicalCompass", canvas, lobby.OnClickMagicalCompass);
        Press("BuyChips", canvas, lobby.OnClickBuyChips);

        // The shop popup has no opener. The BuyChips button calls lobby.OnClickBuyChips instead.
        BuyChips shop = Popup<BuyChips>("BuyChipsPopup", canvas);
        lobby.BuyChipsPopupObj = shop.gameObject;
        shop.ButtonClose = Press("ShopClose", shop.gameObject);
        shop.TextLoading = Label("ShopLoading", shop.gameObject, "Loading...");
        shop.ScrollContentView = Node("ShopItems", shop.gameObject);

        // InfoPopupObj holds the InfoPopup component itself, unlike the other lobby popup fields,
        // which hold GameObjects.
        lobby.InfoPopupObj = Popup<InfoPopup>("InfoPopup", canvas);
        lobby.InfoPopupObj.TextTitle = Label("InfoTitle", lobby.InfoPopupObj.gameObject);
        lobby.InfoPopupObj.TextMessage = Label("InfoMessage", lobby.InfoPopupObj.gameObject);
        lobby.InfoPopupObj.btnOk = Press("InfoOk", lobby.InfoPopupObj.gameObject);
        lobby.InfoPopupObj.btnClose = Press("InfoClose", lobby.InfoPopupObj.gameObject);

        ClaimReferralPopup claim = Popup<ClaimReferralPopup>("ClaimReferralPopup", canvas);
        lobby.ClaimReferralPopupObj = claim.gameObject;
        claim.InputFieldCode = Field("ReferralCode", claim.gameObject);
        claim.ButtonOk = Press("ClaimOk", claim.gameObject);
        claim.ButtonClose = Press("ClaimClose", claim.gameObject);
        claim.TxtError = Label("ClaimError", claim.gameObject, "Invalid referral code");
        claim.TxtSuccess = Label("ClaimSuccess", claim.gameObject, "Referral code claimed!");
        claim.LoadingView = Label("ClaimLoading", claim.gameObject, "Please wait...").gameObject;

        // Passing "FreeChips" makes the opener button. NativeShare sits on the same popup object
        // as FreeChipsPopup.
        FreeChipsPopup free = Popup<FreeChipsPopup>("FreeChipsPopup", canvas, "FreeChips");
        free.gameObject.AddComponent<NativeShare>();
        free.ButtonClose = Press("FreeChipsClose", free.gameObject);
        free.TextReferralCode = Label("ReferralCodeText", free.gameObject);
        Press("Share", free.gameObject, free.SharedButtonClicked);
        Press("ClaimReferral", free.gameObject, free.ClaimReferralButtonClicked);

        SelectProfilePicPopup pictures = Popup<SelectProfilePicPopup>("SelectProfilePicPopup", canvas);
        lobby.ProfilePicPopup = pictures;
        // The ProfilePic button opens the picture popup, and its Image becomes the lobby's profile
        // picture.
        lobby.ImageProfilePic = Press("ProfilePic", canvas, () => pictures.gameObject.SetActive(true)).image;
        pictures.ButtonClose = Press("PicClose", pictures.gameObject);
        pictures.ArrImages = new Image[4];
        pictures.ArrImages_Line = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Each lambda captures its own copy. A C# for loop shares one i, so capturing i
            // directly would give every picture the final value, 4.
            int index = i;
            Button picture = Press("Pic" + i, pictures.gameObject, () => pictures.ProfileItemClicked(index));
            // This names the sprite itself, Avatar0 to Avatar3, separately from its texture.
            picture.image.sprite.name = "Avatar" + i;
            pictures.ArrImages[i] = picture.image;
            pictures.ArrImages_Line[i] = Node("PicLine" + i, picture.gameObject).AddComponent<Image>();
        }

        SettingsPopup settings = Popup<SettingsPopup>("SettingsPopup", canvas);
        Press("Settings", canvas, () => settings.gameObject.SetActive(true)).gameObject.AddComponent<ButtonSettings>();
        AboutusPopup about = Popup<AboutusPopup>("AboutusPopup", canvas);
        about.ButtonClose = Press("AboutClose", about.gameObject);
        SupportPopup support = Popup<SupportPopup>("SupportPopup", canvas);
        support.ButtonClose = Press("SupportClose", support.gameObject);
        settings.ButtonClose = Press("SettingsClose", settings.gameObject);
        settings.ButtonAboutus = Press("Aboutus", settings.gameObject, () => about.gameObject.SetActive(true));
        settings.ButtonTermCondition = Press("Terms", settings.gameObject);
        settings.ButtonSupport = Press("Support", settings.gameObject, () => support.gameObject.SetActive(true));
        settings.ButtonRateus = Press("RateUs", settings.gameObject);
        settings.ButtonSounds = Press("Sounds", settings.gameObject);
        settings.ButtonVibrate = Press("Vibrate", settings.gameObject);
        settings.TextPlayerID = Label("PlayerId", settings.gameObject);

        BonusPopup bonus = Popup<BonusPopup>("BonusPopup", canvas);
        bonus.ButtonOk = Press("BonusOk", bonus.gameObject);
        // The Bonus button opens the bonus popup and carries ButtonBonus with a Star image child.
        ButtonBonus star = Press("Bonus", canvas, () => bonus.gameObject.SetActive(true)).gameObject.AddComponent<ButtonBonus>();
        star.ImageStar = Node("Star", star.gameObject).AddComponent<Image>();
        CommingSoon soon = Popup<CommingSoon>("CommingSoon", canvas);
        soon.ButtonOk = Press("ComingSoonOk", soon.gameObject);
        // The Vip button opens the coming-soon popup, not a VIP popup.
        ButtonVip vip = Press("Vip", canvas, () => soon.gameObject.SetActive(true)).gameObject.AddComponent<ButtonVip>();
        vip.ImageCrown = Node("Crown", vip.gameObject).AddComponent<Image>();
        // Passing "Logout" makes the button that opens this confirmation.
        LogoutConfirm logout = Popup<LogoutConfirm>("LogoutConfirm", canvas, "Logout");
        logout.btnCancel = Press("LogoutCancel", logout.gameObject);
        logout.btnOk = Press("LogoutOk", logout.gameObject);
    }

    static void Landing()
    {
        Kept();
        GameObject canvas = Node("Landing");
        // The connection takes the server address and port from GameModel's static values. Its
        // zone name is the string that nameof gives for CurrentZone.RulletZone.
        LandingConnection landing = Node("LandingConnection", canvas).AddComponent<LandingConnection>();
        (landing.ServerIP, landing.ServerPort, landing.ZoneName) = (GameModel.ServerIP, GameModel.ServerPort, nameof(CurrentZone.RulletZone));
        GameObject details = Node("Details", canvas);
        landing.userName = Label("UserName", details);
        landing.agentId = Label("AgentId", details);
        landing.managerId = Label("ManagerId", details);
        landing.dob = Label("Dob", details);
        landing.country = Label("Country", details);
        landing.state = Label("State", details);
        landing.city = Label("City", details);
        landing.email = Label("Email", details);
        landing.address = Label("Address", details);
        landing.pinCode = Label("PinCode", details);
        landing.phone = Label("Phone", details);
        // Each request gets a button that has the same name as the LandingConnection method it
        // calls.
        foreach (var (name, request) in new (string, UnityEngine.Events.UnityAction)[] { ("WinningNoRoulete", landing.WinningNoRoulete), ("GetTime", landing.GetTime),
            ("GetLastTenNumbers", landing.GetLastTenNumbers), ("UpdateSessionId", landing.UpdateSessionId), ("CheckSessionId", landing.CheckSessionId),
            ("WinnerSessionId", landing.WinnerSessionId), ("UserDetails", landing.UserDetails), ("PlayerInformation", landing.PlayerInformation),
            ("GetNewId", landing.GetNewId), ("UserRegistration", landing.UserRegistration) })
            Press(name, canvas, request);

        GameObject form = Node("RegistrationForm", canvas);
        RegistrationScript register = form.AddComponent<RegistrationScript>();
        // Entry makes an InputField but returns only its label. RegistrationScript therefore reads
        // the displayed Text of each field.
        Text Entry(string name) => Field(name, form).textComponent;
        register.nameValueRegister = Entry("FormName");
        register.emailRegister = Entry("FormEmail");
        register.agent_IdRegister = Entry("FormAgentId");
        register.manager_IdRegister = Entry("FormManagerId");
        register.tpinRegister = Entry("FormTpin");
        register.dobRegister = Entry("FormDob");
        register.passwordRegister = Entry("FormPassword");
        register.countryRegister = Entry("FormCountry");
        register.stateRegister = Entry("FormState");
        register.cityRegister = Entry("FormCity");
        register.addressRegister = Entry("FormAddress");
        register.pincodeRegister = Entry("FormPinCode");
        register.phoneRegister = Entry("FormPhone");
        Press("Register", form, register.OnClickRegistration);

        // GameLandingLoading and LoadingScreen share one object under the landing canvas.
        Node("GameLandingLoading", canvas, typeof(GameLandingLoading), typeof(LoadingScreen));
    }

    static void Loading()
    {
        // This scene keeps LoadingAllData at the root and a LoadingView with its text label and
        // image child.
        Node("LoadingAllData", null, typeof(LoadingAllData));
        LoadingView view = Node("LoadingView").AddComponent<LoadingView>();
        view.loadingText = Label("LoadingText", view.gameObject, "Loading...");
        view.loadingImage = Node("LoadingImage", view.gameObject).AddComponent<Image>();
    }
}
