using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The rest of the host's part: loads the table (scene 0) and plays the player's events from standard
/// input, one a line, printing "NAME: value" for what the screen shows that changed.
/// </summary>
public static class Program
{
    static readonly string[] shownParts = { "Board", "Page1To5", "Page6To10", "NewScore" };
    static readonly string[] heights = { "Stopper", "LeftStopper", "Guard", "BlackBlocker1", "BlackBlocker2" };
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string error = Play(line);
            if (error != null)
            {
                Console.WriteLine(error);
            }
            Print();
        }
    }

    /// <summary>A new run: registers the table as scene 0, loads it and plays its first frame.</summary>
    public static void Start()
    {
        Host.Reset();
        Host.scenes.Clear();
        Host.scenes.Add(Table.Build);
        SceneManager.LoadScene(0);
        Host.Frame();
        shown.Clear();
    }

    /// <summary>Plays one line; returns the error for a line that names nothing known, else null.</summary>
    public static string Play(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        string[] names = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return null;
        }
        switch (words[0])
        {
            case "wait":
                double seconds;
                if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return "wait: not a number of seconds: " + rest;
                }
                for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                {
                    Host.Frame();
                }
                return null;
            case "click":
                GameObject clicked = Find(rest);
                if (clicked == null)
                {
                    return "click: no object " + rest;
                }
                Input.Click(clicked);
                break;
            case "press":
                Input.Press(rest);
                break;
            case "release":
                Input.Release(rest);
                break;
            case "enter":
            case "exit":
            case "hit":
                string whatName = names.Length > 0 ? names[0] : string.Empty, whoName = names.Length > 1 ? names[1] : "ball";
                Collider what = Collider(whatName), who = Collider(whoName);
                if (what == null || who == null)
                {
                    return words[0] + ": nothing to touch named '" + (what == null ? whatName : whoName) + "'";
                }
                if (words[0] != "exit")
                {
                    Host.Enter(what, who);
                }
                if (words[0] == "hit")
                {
                    Host.Frame();
                }
                if (words[0] != "enter")
                {
                    Host.Exit(what, who);
                }
                break;
            case "type":
                Find("Initials").GetComponent<Text>().text = rest;
                break;
            case "submit":
                if (!Find("NewScore").activeInHierarchy)
                {
                    return "submit: the initials panel is not shown";
                }
                Find("HighScores").GetComponent<HighScores>().updateScores();
                break;
            default:
                return "unknown line: " + line;
        }
        Host.Frame();
        return null;
    }

    /// <summary>An object in the scene by name; the newest of that name.</summary>
    static GameObject Find(string name)
    {
        return Host.scene.FindLast(go => go.name == name);
    }

    /// <summary>"ball": the ball in play; "extra": the newest extra ball; else an object by name.</summary>
    static Collider Collider(string who)
    {
        GameObject go = who == "ball" ? Host.scene.FindLast(o => o.CompareTag("Player"))
            : who == "extra" ? Host.scene.FindLast(o => o.CompareTag("PlayerExtra")) : Find(who);
        return go == null ? null : go.GetComponent<Collider>();
    }

    /// <summary>What the screen shows, by name: texts, lights, shown parts, view, speeds, flippers, music, heights.</summary>
    public static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        foreach (GameObject go in Host.scene)
        {
            Text text = go.GetComponent<Text>();
            Light light = go.GetComponent<Light>();
            Rigidbody body = go.GetComponent<Rigidbody>();
            HingeJoint hinge = go.GetComponent<HingeJoint>();
            CameraScript camera = go.GetComponent<CameraScript>();
            if (text != null)
            {
                state[go.name] = text.text.Replace("\n", " | ");
            }
            if (light != null)
            {
                state[go.name] = light.enabled ? "on" : "off";
            }
            if (Array.IndexOf(shownParts, go.name) >= 0)
            {
                state[go.name] = go.activeInHierarchy ? "shown" : "hidden";
            }
            if (camera != null)
            {
                Transform[] views = { camera.start, camera.before, camera.game, camera.release, camera.scores, camera.rules };
                Transform nearest = views[0];
                foreach (Transform view in views)
                {
                    if ((view.position - go.transform.position).magnitude < (nearest.position - go.transform.position).magnitude)
                    {
                        nearest = view;
                    }
                }
                state[go.name] = nearest.gameObject.name;
            }
            if (body != null && go.tag.StartsWith("Player"))
            {
                state[go.name] = body.velocity.magnitude.ToString("F1", CultureInfo.InvariantCulture);
            }
            if (hinge != null)
            {
                state[go.name] = hinge.spring.targetPosition.ToString(CultureInfo.InvariantCulture);
            }
            if (go.name == "Music")
            {
                state[go.name] = go.GetComponent<AudioSource>().volume.ToString(CultureInfo.InvariantCulture);
            }
            if (Array.IndexOf(heights, go.name) >= 0)
            {
                state[go.name] = go.transform.position.y.ToString("F1", CultureInfo.InvariantCulture);
            }
        }
        return state;
    }

    static void Print()
    {
        Dictionary<string, string> state = State();
        foreach (string name in new List<string>(shown.Keys))
        {
            if (!state.ContainsKey(name))
            {
                Console.WriteLine(name + ": gone");
                shown.Remove(name);
            }
        }
        foreach (KeyValuePair<string, string> pair in state)
        {
            string before;
            if (!shown.TryGetValue(pair.Key, out before) || before != pair.Value)
            {
                Console.WriteLine(pair.Key + ": " + pair.Value);
                shown[pair.Key] = pair.Value;
            }
        }
    }
}
