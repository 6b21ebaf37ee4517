/*
 * Tests chip clicks through the engine. Each test builds a scene with a chip named by its value,
 * runs a frame so the objects start, presses the chip, runs two more frames, and then checks the
 * static GameModel selection. One test runs with the take button off and the other with it on.
 */
using UnityEngine;
using Xunit;

public class ChipTests : Play
{
    [Fact]
    public void ClickingAChipSelectsItsValueAndLightsItsLine()
    {
        Sounds();
        GameModel.IsTakeButtonEnable = false;
        // Starting from 1 means a result of 500 can only have come from the chip named "500".
        GameModel.mSelectedCoin = 1;
        GameObject chip = null;
        GameObject[] lines = null;
        Engine.Build(() =>
        {
            chip = new GameObject("500", typeof(BoxCollider), typeof(CoinSelection));
            lines = Enumerable.Range(0, 22).Select(i => new GameObject("Line" + i)).ToArray();
            new GameObject("Lines").AddComponent<CoinSelectline>()._coinsSelectLine = lines;
        });
        Frames(1);

        Input.Press(chip, 0);
        Frames(2);

        Assert.Equal(500, GameModel.mSelectedCoin);
        // Of the 22 line objects, only index 6 is expected to be active after the 500 chip is
        // pressed.
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 22).Where(i => lines[i].activeSelf));
    }

    [Fact]
    public void WhileTheTakeButtonIsOnAChipClickChangesNothing()
    {
        Sounds();
        GameModel.IsTakeButtonEnable = true;
        GameModel.mSelectedCoin = 5;
        GameObject chip = null;
        Engine.Build(() => chip = new GameObject("1000", typeof(BoxCollider), typeof(CoinSelection)));
        Frames(1);

        Input.Press(chip, 0);
        Frames(2);

        Assert.Equal(5, GameModel.mSelectedCoin);
        // Puts the static flag back to false so it does not carry over into tests that never set
        // it.
        GameModel.IsTakeButtonEnable = false;
    }
}
