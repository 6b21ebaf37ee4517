/*
 * Checks the settings popup and the profile picture picker. The test assembles their buttons and
 * images in code and then calls their handlers directly. The sound and vibrate switches are read
 * from PlayerPrefs as the strings "true" and "false", and each button's tag shows its state, with
 * "0" for on and "1" for off. Choosing a picture stores its index and reports the chosen image
 * through a static event.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
    /// <summary>
    /// Builds the popup with every button it uses and a player id text, then lets one frame pass
    /// before returning it, so the checks see the state the popup sets up when it starts.
    /// </summary>
    SettingsPopup Settings()
    {
        SettingsPopup popup = null;
        Engine.Build(() =>
        {
            var go = new GameObject("SettingsPopup");
            popup = go.AddComponent<SettingsPopup>();
            popup.ButtonClose = Scenes.Press("Close", go);
            popup.ButtonAboutus = Scenes.Press("Aboutus", go);
            popup.ButtonTermCondition = Scenes.Press("Terms", go);
            popup.ButtonSupport = Scenes.Press("Support", go);
            popup.ButtonRateus = Scenes.Press("Rateus", go);
            popup.ButtonSounds = Scenes.Press("Sounds", go);
            popup.ButtonVibrate = Scenes.Press("Vibrate", go);
            popup.TextPlayerID = new GameObject("PlayerId").AddComponent<Text>();
        });
        Frames(1);
        return popup;
    }

    [Fact]
    public void SoundAndVibrateStartOnAndEachClickFlipsThem()
    {
        Sounds();
        SettingsPopup popup = Settings();
        // With nothing stored beforehand, both switches are written as "true" and shown as on.
        Assert.Equal("true", PlayerPrefs.GetString("sounds"));
        Assert.Equal("true", PlayerPrefs.GetString("vibrate"));
        Assert.Equal("0", popup.ButtonSounds.tag);

        // Each click flips its own preference and its button's tag, and a second click on Sounds
        // turns it back on.
        popup.ButtonSounds.onClick.Invoke();
        popup.ButtonVibrate.onClick.Invoke();
        Assert.Equal("false", PlayerPrefs.GetString("sounds"));
        Assert.Equal("false", PlayerPrefs.GetString("vibrate"));
        Assert.Equal("1", popup.ButtonSounds.tag);
        Assert.Equal("1", popup.ButtonVibrate.tag);

        popup.ButtonSounds.onClick.Invoke();
        Assert.Equal("true", PlayerPrefs.GetString("sounds"));
        Assert.Equal("0", popup.ButtonSounds.tag);
    }

    [Fact]
    public void AStoredOffShowsAsOff()
    {
        Sounds();
        // Only sounds is stored as off, so its button shows off while vibrate, which has nothing
        // stored, still shows on.
        PlayerPrefs.SetString("sounds", "false");
        SettingsPopup popup = Settings();
        Assert.Equal("1", popup.ButtonSounds.tag);
        Assert.Equal("0", popup.ButtonVibrate.tag);
    }

    [Fact]
    public void ChoosingAProfilePictureSavesItsIndexAndTellsTheListeners()
    {
        Sounds();
        SelectProfilePicPopup popup = null;
        Engine.Build(() =>
        {
            var go = new GameObject("SelectProfilePicPopup");
            popup = go.AddComponent<SelectProfilePicPopup>();
            popup.ButtonClose = new GameObject("Close").AddComponent<Button>();
            var row = new GameObject("Row");
            popup.ArrImages = Enumerable.Range(0, 4).Select(i => new GameObject("Pic" + i).AddComponent<Image>()).ToArray();
            popup.ArrImages_Line = Enumerable.Range(0, 4).Select(i => new GameObject("Line" + i).AddComponent<Image>()).ToArray();
            // The line images are parented to a shared row object.
            foreach (Image line in popup.ArrImages_Line) line.transform.SetParent(row.transform);
        });
        Frames(1);
        int heard = -1;
        Image heardImage = null;
        SelectProfilePicPopup.ProfilePicItemSelected listener = (index, image) => { heard = index; heardImage = image; };
        // The listener is added to a static event and removed in finally, so it cannot fire during
        // later tests.
        SelectProfilePicPopup.ProfilePicSelected += listener;
        try { popup.ProfileItemClicked(2); }
        finally { SelectProfilePicPopup.ProfilePicSelected -= listener; }

        // Clicking picture 2 saves 2 under PlayerProfilePicIndex, passes the index and the same
        // Image to listeners, and hides the popup.
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerProfilePicIndex"));
        Assert.Equal(2, heard);
        Assert.Same(popup.ArrImages[2], heardImage);
        Assert.False(popup.gameObject.activeSelf);
    }
}
