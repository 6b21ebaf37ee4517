/*
 * Checks the round countdown text and the dial image for two games. Round sets the selected game,
 * the pending winnings and the stored server second, then builds a dial with the Timer text under
 * it. It gives the Timer sixty sprites named after their index, so the dial's sprite name shows
 * which second was picked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests : Play
{
    Text clock;
    Image dial;
    Sprite[] seconds = Enumerable.Range(0, 60).Select(i => new Sprite { name = i.ToString() }).ToArray();

    void Round(SelectedGame game, int serverSecond, int winnings)
    {
        GameModel.mSelectedGame = game;
        GameModel.mWinnigAmount = winnings;
        // The seconds left are 59 minus this value: 45 shows "00:14" and 52 shows "07". In these
        // tests, 250 frames advance the clock by 5 seconds and 100 frames by 2.
        PlayerPrefs.SetInt("ServerTime", serverSecond);
        Engine.Build(() =>
        {
            dial = new GameObject("Dial").AddComponent<Image>();
            var go = new GameObject("Timer", typeof(Text));
            go.transform.SetParent(dial.transform);
            clock = go.GetComponent<Text>();
            go.AddComponent<Timer>().TimerImage = seconds;
        });
    }

    [Fact]
    public void CrownAndAnchorCountsDownAsMinutesAndSeconds()
    {
        Round(SelectedGame.CrownAndAnchor, 45, 0);
        Frames(1);
        Assert.Equal("00:14", clock.text);
        Frames(250);
        Assert.Equal("00:09", clock.text);
    }

    [Fact]
    public void MagicalCompassCountsDownInSecondsAndTurnsTheDial()
    {
        Round(SelectedGame.MagicalCompass, 52, 0);
        Frames(1);
        Assert.Equal("07", clock.text);
        Assert.Equal("52", dial.sprite.name);
        Frames(100);
        Assert.Equal("05", clock.text);
    }

    [Fact]
    public void APendingWinFreezesTheClockAtTheEndOfTheRound()
    {
        // With winnings still pending, the clock stops at zero and time counting is switched off.
        // The static winnings are then reset for the next test.
        Round(SelectedGame.CrownAndAnchor, 59, 100);
        Frames(60);
        Assert.Equal("00:00", clock.text);
        Assert.False(Timer.mTimer.CanTimeCalculate);
        Frames(60);
        Assert.Equal("00:00", clock.text);
        GameModel.mWinnigAmount = 0;
    }

    [Fact]
    public void WithNoWinTheNextRoundStartsAgain()
    {
        // Without winnings, the clock goes from zero back to 59 for a new round and keeps
        // counting.
        Round(SelectedGame.MagicalCompass, 59, 0);
        Frames(60);
        Assert.Equal("59", clock.text);
        Assert.True(Timer.mTimer.CanTimeCalculate);
    }
}
