/*
 * Checks a set of small helpers: resizing images by sprite, converting times, the blinking timer
 * image, and the ball debug buttons. Each test builds only the objects the helper touches and then
 * steps the engine or calls the helper directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests : Play
{
    [Fact]
    public void EditorHelperResizesEveryImageShowingItsSprite()
    {
        var sprite = new Sprite();
        Image[] images = null;
        EditorHelper helper = null;
        Engine.Build(() =>
        {
            // The first and third images share one sprite and the second has its own, so only the
            // two matching images should be resized.
            images = new[] { sprite, new Sprite(), sprite }.Select((s, i) =>
            {
                Image image = new GameObject("Image" + i, typeof(RectTransform)).AddComponent<Image>();
                image.sprite = s;
                return image;
            }).ToArray();
            helper = new GameObject("Helper").AddComponent<EditorHelper>();
            helper.s = sprite;
        });
        helper.Function();
        Assert.Equal(new[] { "(38.0, 23.0)", "(0.0, 0.0)", "(38.0, 23.0)" }, images.Select(i => ((RectTransform)i.transform).sizeDelta.ToString()));
    }

    [Fact]
    public void TimesConvertToTheLocalZoneAndToMillisecondsSinceTheEpoch()
    {
        // The expected local time is the UTC time plus the machine's current offset, written in
        // day-month-year order.
        DateTime local = new DateTime(2020, 1, 2, 15, 4, 0) + (DateTime.Now - DateTime.UtcNow);
        Assert.Equal(local.ToString("dd-MM-yyyy HH:mm"), TimeConverter.ConvertUtcToCurrentTimeZone("2020-01-02 15:04"));
        long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        // The 1999 date has no effect: the result must fall between two readings of the present
        // time in milliseconds since the epoch.
        long now = new DateTime(1999, 1, 1).currentTimeMillis();
        Assert.InRange(now, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
    }

    [Fact]
    public void TheTimerImageBlinksUntilTheTimeIsUpAndEndsWhite()
    {
        Image image = null;
        Engine.Build(() => image = new GameObject("Timer", typeof(Image), typeof(MobileTimerAnnim)).GetComponent<Image>());
        Engine.Step();
        MobileTimerAnnim.MobileTimerAnnimContoler.PLayTimerAnnimation(1f);
        var seen = new HashSet<string>();
        for (int i = 0; i < 45; i++) { Engine.Step(); seen.Add(image.color.ToString()); }
        // Over the 45 steps the image shows only red and white, and both of them. After 40 more
        // steps it must have stopped on white.
        Assert.Equal(new[] { Color.red.ToString(), Color.white.ToString() }.OrderBy(c => c), seen.OrderBy(c => c));
        for (int i = 0; i < 40; i++) Engine.Step();
        Assert.Equal(Color.white, image.color);
    }

    [Theory]
    [InlineData("Tets 10", "26")]
    [InlineData("Tets 0", "3")]
    public void TheBallDebugButtonsPutTheBallInTheirPocket(string label, string pocket)
    {
        GameObject ball = null;
        Transform pockets = null;
        Engine.Build(() =>
        {
            pockets = new GameObject("Pockets").transform;
            foreach (string n in new[] { "3", "26" }) new GameObject(n).transform.SetParent(pockets);
            ball = new GameObject("Ball");
            ball.AddComponent<BallMovement>().ballPlaceParent = pockets;
        });
        Engine.Step();
        // Each debug button parents the ball to its pocket, named in the test data, and sets its
        // local position to zero.
        Commands.Run("click " + label);
        Engine.Step();
        Assert.Same(pockets.Find(pocket), ball.transform.parent);
        Assert.Equal(Vector3.zero, ball.transform.localPosition);
    }
}
