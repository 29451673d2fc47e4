/*
 * Keeps the ten-entry high-score table: PlayerPrefs keys name0-name9 and score0-score9 hold it
 * between runs, and HighScoresContainer.instance holds it in memory and fills the text fields. On
 * game over, checkScores either opens the name entry for a qualifying score or allows a restart,
 * and updateScores stores the entered name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScores : MonoBehaviour {

    [HideInInspector]
    public bool restart;
    public Text names1;
    public Text names2;
    public Text scores1;
    public Text scores2;
    public GameObject NSG;
    public Text submitText;
    public Image bg;
    public GameObject HSC;

    private ScoreController sc;

    void Awake()
    {
        if (HighScoresContainer.instance == null)
        {
            Instantiate(HSC);
        }

        // With no saved table the defaults are written and loaded; if the container is still empty
        // it is loaded from PlayerPrefs; otherwise only the text is refreshed.
        if (PlayerPrefs.GetString("name0") == string.Empty)
        {
            defaultValues();            
        }
        else if (HighScoresContainer.instance.names[0] == string.Empty)
        {
            Load();
        }
        else
        {
            updateText();
        }      
    }

	// Use this for initialization
	void Start () {
       sc = FindObjectOfType<ScoreController>();
	}

    private void defaultValues()
    {        
        SaveNew(0, "NEP", 100000);
        SaveNew(1, "VRT", 90000);
        SaveNew(2, "NOR", 80000);
        SaveNew(3, "BLN", 70000);
        SaveNew(4, "GER", 60000);
        SaveNew(5, "UNI", 50000);
        SaveNew(6, "RAM", 40000);
        SaveNew(7, "ROM", 30000);
        SaveNew(8, "PCO", 20000);
        SaveNew(9, "PLT", 10000);
        Load();
    }
    public void updateText()
    {
        HighScoresContainer.instance.updateText(names1, names2, scores1, scores2);     
    }

    public void checkScores()
    {
        // The score must beat the tenth entry strictly, so a tie with the lowest score is not
        // entered.
        if (sc.Score > HighScoresContainer.instance.scores[9])
        {
            bg.color = Color.black;
            NSG.SetActive(true);
        }
        else
        {
            restart = true;
        }
    }

    public void updateScores()
    {
        NSG.SetActive(false);
        string text = submitText.text;
        if(text == string.Empty)
        {
            text = "DUM";
        }

        // Names are cut to three letters and uppercased, e.g. "alice" becomes "ALI"; an empty
        // entry is stored as DUM.
        text = (text.Length > 3 ? text.Substring(0, 3) : text).ToUpper();
        HighScoresContainer.instance.updateScores(sc.Score, text, this);
        updateText();
        NSG.SetActive(false);
        restart = true;
        bg.color = Color.clear;
    }

    public void SaveNew(int id, string name, int score)
    {
        PlayerPrefs.SetInt("score" + id, score);
        PlayerPrefs.SetString("name" + id, name);
    }

    public void Load()
    {
        // The loop writes into the container's own arrays, so it fills them in place.
        int[] scores = HighScoresContainer.instance.scores;
        string[] names = HighScoresContainer.instance.names;
        for (int i = 0; i < scores.Length; i++)
        {
            names[i] = PlayerPrefs.GetString("name" + i);
            scores[i] = PlayerPrefs.GetInt("score" + i);
        }
        
        updateText();
    }
}
