/*
 * Holds the score and multiplier and writes both to their texts; the multiplier never drops below
 * x1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour {

    public Text scoreText;
    public Text multiplierText;

    public int Score
    {
        get { return score; }
    }

    private int score;
    private int multiplier;
    private GameController gameController;
    private float time;

	// Use this for initialization
	void Start () {
        score = 0;
        multiplier = 1;
        UpdateScore();
        UpdateMultiplier();

        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
    }

    // Update is called once per frame
    void Update() {
        time += Time.deltaTime;
    }

    private void UpdateScore()
    {
        scoreText.text = "Score: " + score;
    }

    private void UpdateMultiplier()
    {
        multiplierText.text = "Multiplier: x" + multiplier;
    }

    public void AddScore(int value)
    {
        // Adds are dropped after game over or within 0.01 s of the last accepted add, so two hits
        // in one frame score once. The value is scaled by the multiplier and the total is capped
        // at 999999999.
        if (!gameController.IsGameOver() && time >= 0.01f)
        {
            value *= multiplier;
            score += value;
            score = score > 999999999 ? 999999999 : score;
            UpdateScore();
            time = 0;
        }
    }

    public void AddMultiplier(int value)
    {
        multiplier += AdjustAdditiveMultiplier(value);
        UpdateMultiplier();
    }

    public void RemoveMultiplier(int value)
    {
        multiplier -= AdjustSubtractiveMultiplier(value);

        if(multiplier < 1)
        {
            multiplier = 1;
        }
        UpdateMultiplier();
    }

    private int AdjustAdditiveMultiplier(int value)
    {
        // Values of 1 or less add nothing; from x1 a value counts as its own multiplier, so x1
        // plus 3 gives x3, while x3 plus 2 gives x5.
        if(value <= 1)
        {
            return 0;
        }
        else if(multiplier == 1)
        {
            return value - 1;
        }
        else
        {
            return value;
        }
    }

    private int AdjustSubtractiveMultiplier(int value)
    {
        // Values of 1 or less remove nothing; when multiplier is value + 1, one less is removed,
        // so x3 minus 2 gives x2; otherwise the full value goes, and RemoveMultiplier keeps the
        // result at x1 or more.
        if(value <= 1)
        {
            return 0;
        }
        else if(value + 1 == multiplier)
        {
            return value - 1;
        }
        else
        {
            return value;
        }
    }
}
