using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the example with no saved scores, played by lines as a player would.</summary>
public abstract class Run
{
    protected static readonly string prefs = Path.Combine(Path.GetTempPath(), "pinball-tests-prefs.txt");

    protected Run()
    {
        File.Delete(prefs);
        PlayerPrefs.Open(prefs);
        HighScoresContainer.instance = null;
        Program.Start();
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Null(Program.Play(line));
        }
    }

    protected static string Shown(string name)
    {
        return Program.State()[name];
    }

    protected static T Get<T>(string name)
    {
        return Host.scene.FindLast(go => go.name == name).GetComponent<T>();
    }

    protected static Rigidbody Ball
    {
        get { return Get<Rigidbody>("Ball(Clone)"); }
    }

    /// <summary>x3 from the lane, x5 with LeftCombo, then two catches: 13250 points.</summary>
    protected static void ScoreOver10000()
    {
        Play("click Start", "wait 1", "hit Rollover3", "hit RedBlocker1", "hit RedBlocker2", "hit RedBlocker3",
            "hit Receiver", "wait 1", "hit Receiver");
    }

    /// <summary>Each ball leaves the stopper and drains after the grace time.</summary>
    protected static void LoseAllBalls()
    {
        Play("exit Stopper", "wait 10.1", "hit Drain", "wait 3.1", "exit Stopper", "wait 10.1", "hit Drain", "wait 3.1",
            "exit Stopper", "wait 10.1", "hit Drain");
    }
}
