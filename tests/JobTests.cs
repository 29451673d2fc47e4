/*
 * Plays a pinball table through scripted steps and checks what it shows. Play takes steps such as
 * clicks, key presses and releases, hits, trigger enters and exits, and waits in seconds, while
 * Shown, Get and Ball, which come from the base class Run, read the results. Later Play calls in a
 * test continue where the earlier ones stopped, so their waits add up.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the table does, in the order of play.</summary>
public class JobTests : Run
{
    [Fact]
    public void StartShowsGameStartTurnsTheMusicDownAndDropsABallAtRespawn()
    {
        // Four seconds let the start sequence finish, so the camera is already GameView; two
        // seconds in, it is still StartView.
        Play("click Start", "wait 4");
        Assert.Equal("Game Start!", Shown("Display"));
        Assert.Equal("0.1", Shown("Music"));
        Assert.Equal(Get<Transform>("Respawn").position, Ball.transform.position);
        Assert.Equal("GameView", Shown("MainCamera"));
    }

    [Fact]
    public void RulesOpenBeforeAGameAndShutOnAClickASecondLater()
    {
        // Before any game, a click opens the rules and a second click half a second later is
        // ignored; a click after two more seconds shuts them.
        Play("wait 3", "click Rules", "wait 0.5", "click Rules", "wait 2");
        Assert.Equal("RulesView", Shown("MainCamera"));
        Play("click Rules", "wait 2");
        Assert.Equal("BeforeView", Shown("MainCamera"));
        Play("click Start", "wait 1.1", "click Rules", "wait 2");
        Assert.Equal("GameView", Shown("MainCamera"));
    }

    [Fact]
    public void ThePlungerShootsTheBallInItsLaneWithTheForceHeldUpToMaxForce()
    {
        // A one second hold gives 20.4 along z and a three second hold gives 60.4, twenty more for
        // each extra second.
        Play("click Start", "enter Plunger", "press Plunger", "wait 1", "release Plunger", "wait 1");
        Assert.Equal(20.4f, Ball.velocity.z, 3);
        Play("press Plunger", "wait 3", "release Plunger", "wait 1");
        Assert.Equal(60.4f, Ball.velocity.z, 3);
        // Once the ball has left the plunger trigger, a press and release leaves the velocity at
        // 60.4.
        Play("exit Plunger", "press Plunger", "wait 1", "release Plunger", "wait 1");
        Assert.Equal(60.4f, Ball.velocity.z, 3);
    }

    [Fact]
    public void AHeldFlipperKeyMovesThatFlipperUpUntilLetGo()
    {
        Play("click Start", "press LeftFlipper", "wait 0.1");
        Assert.Equal("45", Shown("LeftFlipper"));
        Assert.Equal("0", Shown("RightFlipper"));
        Play("release LeftFlipper", "wait 0.1");
        Assert.Equal("0", Shown("LeftFlipper"));
    }

    [Fact]
    public void ABumperScoresWithTheMultiplierLightsForATenthAndPushesTheBall()
    {
        // Rollover2 sets x2, so the pop bumper adds 200, which is 100 times two, and pushes the
        // ball towards positive x.
        Play("click Start", "hit Rollover2", "hit PopBumper1");
        Assert.Equal("Score: 400", Shown("Score"));
        Assert.Equal("on", Shown("PopBumper1Light"));
        Assert.True(Ball.velocity.x > 0);
        // A tenth of a second later that light is off, and TriBumperLeft adds 400 at x2.
        Play("wait 0.1", "hit TriBumperLeft");
        Assert.Equal("off", Shown("PopBumper1Light"));
        Assert.Equal("Score: 800", Shown("Score"));
        Assert.Equal("on", Shown("TriBumperLeftLight"));
    }

    [Fact]
    public void ALaneSetsItsOwnMultiplierAndScoresWithIt()
    {
        // Each lane sets the multiplier to its own number and scores 100 times it: Rollover2 gives
        // 200, then Rollover3 adds 300 for 500.
        Play("click Start", "hit Rollover2");
        Assert.Equal("Multiplier: x2", Shown("Multiplier"));
        Assert.Equal("Score: 200", Shown("Score"));
        Assert.Equal("on", Shown("X2"));
        Play("hit Rollover3");
        Assert.Equal("Multiplier: x3", Shown("Multiplier"));
        Assert.Equal("Score: 500", Shown("Score"));
        Assert.Equal(new[] { "off", "on", "off", "on" }, new[] { Shown("X2"), Shown("X3"), Shown("Rollover2"), Shown("Rollover3") });
    }

    [Fact]
    public void RedBlockersToggleAndScoreAndTheirSetsGiveTheComboAndAnExtraBall()
    {
        Play("click Start", "hit RedBlocker1", "hit RedBlocker1");
        Assert.Equal("off", Shown("RedBlocker1"));
        // Five hits so far give 250, and with the first set of three on, the multiplier is x2 and
        // the combo light is on.
        Play("hit RedBlocker1", "hit RedBlocker2", "hit RedBlocker3");
        Assert.Equal("Score: 250", Shown("Score"));
        Assert.Equal("Multiplier: x2", Shown("Multiplier"));
        Assert.Equal("on", Shown("ComboLight"));
        // Completing the second set adds a ball, taking the count from three to four; a second
        // later that set is expected to be back off.
        Play("hit RedBlocker4", "hit RedBlocker5", "hit RedBlocker6");
        Assert.Equal("Balls: 4", Shown("Balls"));
        Assert.Equal("EXTRA BALL!", Shown("Display"));
        Play("wait 1");
        Assert.Equal("off", Shown("RedBlocker4"));
        Play("hit Drain", "wait 3.1");
        Assert.Equal(new[] { "off", "off", "Multiplier: x1" }, new[] { Shown("RedBlocker1"), Shown("ComboLight"), Shown("Multiplier") });
    }

    [Fact]
    public void TheSwoopGatePassingItsTriggerScores()
    {
        Play("click Start", "hit SwoopTrigger Swoop");
        Assert.Equal("Score: 250", Shown("Score"));
    }

    [Fact]
    public void ThreeCatchesInTheReceiverScoreRaiseTheBlockersAndGiveATouchdown()
    {
        // Catches at 1 s, 3.5 s and 4.5 s score 500, then 2000 more, then an extra ball, four in
        // all.
        Play("click Start", "wait 1", "hit Receiver");
        Assert.Equal("Score: 500", Shown("Score"));
        Assert.Equal("IT'S GOOD", Shown("Display"));
        Play("wait 2.5", "hit Receiver");
        Assert.Equal("0.3", Shown("BlackBlocker1"));
        Assert.Equal("Score: 2500", Shown("Score"));
        Assert.Equal("ANOTHER CATCH!", Shown("Display"));
        Play("wait 1", "hit Receiver", "wait 0.2");
        Assert.Equal("Balls: 4", Shown("Balls"));
        Assert.Equal("TOUCH-DOWN!!!", Shown("Display"));
        Assert.Equal("on", Shown("ReceiverLight1"));
        // the newest cheer holds the crowd's volume, whatever the earlier ones had left to do
        Play("wait 11");
        Assert.Equal(0.3f, Get<AudioSource>("Crowd").volume, 3);
        Assert.Equal("off", Shown("ReceiverLight3"));
        Assert.False(Get<BlackBlockerScript>("BlackBlocker1").active);
        Assert.Equal(-2f, Get<Transform>("BlackBlocker1").position.x);
    }

    [Fact]
    public void ABallHeldInTheHoleReleasesAnExtraBallAndIsFiredWhenThatDrains()
    {
        // Just under two seconds in the hole releases nothing; by 2.1 s a PlayerExtra ball exists
        // and the held ball's y velocity is below -1.
        Play("click Start", "enter Hole", "wait 1.9");
        Assert.Null(Host.scene.Find(go => go.CompareTag("PlayerExtra")));
        Play("wait 0.2");
        Assert.NotNull(Host.scene.Find(go => go.CompareTag("PlayerExtra")));
        Assert.True(Ball.velocity.y < -1f);
        // Once the extra ball drains it is gone within 0.9 s, and by 1.1 s the held ball is fired
        // at 5 along x.
        Play("enter Drain extra", "wait 0.9");
        Assert.Null(Host.scene.Find(go => go.CompareTag("PlayerExtra")));
        Assert.Equal(0f, Ball.velocity.x);
        Play("wait 0.2");
        Assert.Equal(5f, Ball.velocity.x, 3);
        Play("exit Hole");
        float y = Ball.velocity.y;
        Play("enter Hole", "wait 0.5");
        Assert.True(Ball.velocity.y < y - 0.5f);
    }

    [Fact]
    public void ADrainWithinTheGraceTimeIsRecoveredAfterItABallIsLost()
    {
        // A catch and the ball leaving both stoppers set Stopper to 0.5 and LeftStopper to 0.0.
        Play("click Start", "wait 1", "hit Receiver", "exit Stopper", "exit LeftStopper", "wait 1");
        Assert.Equal("0.5", Shown("Stopper"));
        Assert.Equal("0.0", Shown("LeftStopper"));
        // Moving the ball away first shows that it is the recovery that puts it back at Respawn.
        Ball.transform.position = Vector3.zero;
        Play("hit Drain");
        Assert.Equal("Ball Recovered!", Shown("Display"));
        Play("wait 3.1");
        Assert.Equal(Get<Transform>("Respawn").position, Ball.transform.position);
        Assert.Equal("off", Shown("ReceiverLight1"));
        Play("wait 1");
        Assert.Equal("0.0", Shown("Stopper"));
        Assert.Equal("0.5", Shown("LeftStopper"));
        // More than ten seconds later the grace time has run out, so a drain now loses the ball
        // and leaves two.
        Play("exit Stopper", "wait 10.1", "hit Drain");
        Assert.Equal("Ball Lost", Shown("Display"));
        Assert.Equal("Balls: 2", Shown("Balls"));
    }

    [Fact]
    public void TheLastBallLostEndsTheGameAndAHighScoreGoesOnTheBoard()
    {
        ScoreOver10000();
        LoseAllBalls();
        Assert.Equal("GAME OVER...", Shown("Display"));
        Assert.Equal("shown", Shown("NewScore"));
        Play("wait 6");
        Assert.Equal("GAME OVER...", Shown("Display"));
        Assert.Equal("hidden", Shown("Board"));
        // After 10.5 s, the typed abcd shows as ABC in the tenth place and is stored under name9.
        Play("wait 4.5", "type abcd", "submit");
        Assert.Equal("shown", Shown("Page1To5"));
        Assert.Equal("UNI | RAM | ROM | PCO | ABC", Shown("Names6To10"));
        Assert.Equal("ABC", PlayerPrefs.GetString("name9"));
        Assert.Equal("Press 'R' for Restart", Shown("Restart"));
        Play("wait 10");
        Assert.Equal("shown", Shown("Page6To10"));
        Play("press R", "release R");
        Assert.Equal("Score: 0", Shown("Score"));
        Assert.Equal("Balls: 3", Shown("Balls"));
        Assert.Equal("UNI | RAM | ROM | PCO | ABC", Shown("Names6To10"));
    }

    [Fact]
    public void TheLaneTriggersTurnTheCameraAfterItsFirstTwoAndAHalfSeconds()
    {
        // The camera is StartView two seconds after Start and GameView by four, and each lane
        // trigger then turns it within two seconds.
        Play("click Start", "wait 2");
        Assert.Equal("StartView", Shown("MainCamera"));
        Play("wait 2");
        Assert.Equal("GameView", Shown("MainCamera"));
        Play("enter ReleaseTrigger", "wait 2");
        Assert.Equal("ReleaseView", Shown("MainCamera"));
        Play("enter GameTrigger", "wait 2");
        Assert.Equal("GameView", Shown("MainCamera"));
    }

    [Fact]
    public void TheGuardPushesABallRestingOnItAfterTwoSecondsAndDropsAfterThree()
    {
        // The resting ball stays still for 1.9 s and is pushed by 2.1 s, with the guard at 0.5;
        // the guard is back to 0.0 by 3.6 s.
        Play("click Start", "enter Guard", "wait 1.9");
        Assert.Equal(0f, Ball.velocity.magnitude);
        Play("wait 0.2");
        Assert.True(Ball.velocity.magnitude > 0);
        Assert.Equal("0.5", Shown("Guard"));
        Play("wait 1.5");
        Assert.Equal("0.0", Shown("Guard"));
    }

    [Fact]
    public void TheBallsRollingSoundFollowsItsSpeedAndItsDebugKeysWork()
    {
        Play("click Start");
        Ball.velocity = new Vector3(10, 0, 0);
        Play("wait 0.1");
        Assert.Equal(0.5f, Get<BallScript>("Ball(Clone)").rollingSFX.volume, 3);
        Play("hit PopBumper1");
        Assert.True(Get<AudioSource>("Ball(Clone)").isPlaying);
        // With debug on in both scripts, a second of right arrow pushes the still ball towards
        // negative x, and F adds a PlayerExtra ball.
        Get<BallScript>("Ball(Clone)").debug = true;
        Get<RedRecieverScript>("Receiver").debug = true;
        Ball.velocity = Vector3.zero;
        Play("press RightArrow", "wait 1", "press F");
        Assert.True(Ball.velocity.x < 0);
        Assert.NotNull(Host.scene.Find(go => go.CompareTag("PlayerExtra")));
    }
}
