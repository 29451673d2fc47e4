using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ten high scores, best first. One container is made from the HighScores prefab and kept across
/// scene loads, so a restart keeps the table without reading PlayerPrefs again.
/// </summary>
public class HighScoresContainer : MonoBehaviour {

    public static HighScoresContainer instance;

    public string[] names = new string[10];
    public int[] scores = new int[10];

	// Use this for initialization
	void Awake () {
        instance = this;
        DontDestroyOnLoad(gameObject);
        // An empty first name tells HighScores that the table has not been loaded yet.
        for (int i = 0; i < names.Length; i++)
        {
            names[i] = string.Empty;
        }
	}

    /// <summary>
    /// The board has two pages: places 1-5 go into names1 and scores1, places 6-10 into names2 and
    /// scores2, one a line.
    /// </summary>
    public void updateText(Text names1, Text names2, Text scores1, Text scores2)
    {
        names1.text = names2.text = scores1.text = scores2.text = string.Empty;
        for (int i = 0; i < 5; i++)
        {
            string end = i < 4 ? "\n" : string.Empty;
            names1.text += names[i] + end;
            scores1.text += scores[i] + end;
            names2.text += names[i + 5] + end;
            scores2.text += scores[i + 5] + end;
        }
    }

    /// <summary>
    /// The new entry goes above the first lower score; the entries below it move down one, the tenth
    /// drops off, and each changed place is saved.
    /// </summary>
    public void updateScores(int score, string name, HighScores hs)
    {
        for (int i = 0; i < scores.Length; i++)
        {
            if (score > scores[i])
            {
                for (int j = scores.Length - 1; j > i; j--)
                {
                    names[j] = names[j - 1];
                    scores[j] = scores[j - 1];
                    hs.SaveNew(j, names[j], scores[j]);
                }
                names[i] = name;
                scores[i] = score;
                hs.SaveNew(i, name, score);
                return;
            }
        }
    }
}
