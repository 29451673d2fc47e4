/*
 * Checks game rules by playing scripted input lines and reading back shown values and saved
 * PlayerPrefs. Each test starts from a fresh run with no saved scores, because the Run constructor
 * deletes the prefs file and restarts the program.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, where no job test takes that path.</summary>
public class RuleTests : Run
{
    [Fact]
    public void FlippersAndPlungerIgnoreInputBeforeAStartAndAfterGameOver()
    {
        // Flipper and plunger input given before Start must not carry over, so the ball is still
        // at rest after starting.
        Play("press LeftFlipper", "press Plunger", "wait 1", "release LeftFlipper", "release Plunger");
        Play("click Start", "enter Plunger", "wait 1");
        Assert.Equal(0f, Ball.velocity.magnitude);
        LoseAllBalls();
        // Once every ball is lost, the same input must leave the flipper display at "0" and the
        // ball unmoved.
        Play("press LeftFlipper", "press Plunger", "wait 1", "release Plunger", "wait 1");
        Assert.Equal("0", Shown("LeftFlipper"));
        Assert.Equal(0f, Ball.velocity.magnitude);
    }

    [Fact]
    public void MultipliersComeOffAgainAsTheyWereAdded()
    {
        Play("click Start", "hit Rollover3", "hit RedBlocker1", "hit RedBlocker2", "hit RedBlocker3");
        Assert.Equal("Multiplier: x5", Shown("Multiplier"));
        Play("hit Rollover1");
        Assert.Equal("Multiplier: x2", Shown("Multiplier"));
        // After a drain and the 3.1-second wait, the multiplier is back to x1.
        Play("hit Drain", "wait 3.1");
        Assert.Equal("Multiplier: x1", Shown("Multiplier"));
    }

    [Fact]
    public void ACatchWithinASecondOfTheLastIsNotCounted()
    {
        // The second catch comes 0.5 seconds after the first, so only one catch's 500 points
        // count.
        Play("click Start", "wait 1", "hit Receiver", "wait 0.5", "hit Receiver");
        Assert.Equal("Score: 500", Shown("Score"));
    }

    [Fact]
    public void AFirstRunWritesTheDefaultTable()
    {
        Assert.Equal(new object[] { "NEP", 100000, "PLT", 10000 },
            new object[] { PlayerPrefs.GetString("name0"), PlayerPrefs.GetInt("score0"), PlayerPrefs.GetString("name9"), PlayerPrefs.GetInt("score9") });
        Assert.Equal("NEP | VRT | NOR | BLN | GER", Shown("Names1To5"));
        Assert.Equal("50000 | 40000 | 30000 | 20000 | 10000", Shown("Scores6To10"));
    }

    [Fact]
    public void ANewScoreTakesItsPlaceIsSavedAndIsReadBackOnANewRun()
    {
        // 55000 ranks sixth, so ABC takes index 5, the lower names shift down one place, and the
        // old last entry drops off.
        HighScoresContainer.instance.updateScores(55000, "ABC", Get<HighScores>("HighScores"));
        string[] names = { "NEP", "VRT", "NOR", "BLN", "GER", "ABC", "UNI", "RAM", "ROM", "PCO" };
        Assert.Equal(names, HighScoresContainer.instance.names);
        Assert.Equal(55000, PlayerPrefs.GetInt("score5"));
        Assert.Equal("PCO", PlayerPrefs.GetString("name9"));
        // Reopening the prefs file and clearing the instance makes Start read the table back from
        // the saved file.
        PlayerPrefs.Open(prefs);
        HighScoresContainer.instance = null;
        Program.Start();
        Assert.Equal(names, HighScoresContainer.instance.names);
        Assert.Equal("ABC | UNI | RAM | ROM | PCO", Shown("Names6To10"));
        Assert.Equal("55000 | 50000 | 40000 | 30000 | 20000", Shown("Scores6To10"));
    }

    [Fact]
    public void EmptyInitialsGoInAsDUM()
    {
        // 13250 points qualifies for the table, and a submit with empty initials stores "DUM" in
        // the last place.
        ScoreOver10000();
        LoseAllBalls();
        Play("submit");
        Assert.Equal("UNI | RAM | ROM | PCO | DUM", Shown("Names6To10"));
    }
}
