/*
 * Keeps the ball count and game-over state: adding or losing balls updates the ball text and shows
 * a short message, and reaching zero balls ends the game and hands off to HighScores. Restart by R
 * is offered only after the high-score step sets its own restart flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

    public int balls = 3;
    public bool gameOn;
    public Text ballsText;
    public Text restartText;
    public Text gameOverText;
    public HighScores hs;
    public DisplayScript display;

    private bool gameOver;
    private bool restart;
    private float time;

	// Use this for initialization
	void Start () {
        gameOver = false;
        restart = false;
        restartText.text = string.Empty;
        gameOverText.text = string.Empty;
        UpdateBalls();
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        if (restart && hs.restart)
        {
            restartText.text = "Press 'R' for Restart";
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(0);
            }
        }
	}

    public void GameOver()
    {
        gameOver = true;
        display.DisplayText("GAME OVER...", 10f);
        restart = true;
        hs.checkScores();
    }

    public void AddBall(int value)
    {
        balls += value;
        display.DisplayText("EXTRA BALL!", 5f);
        UpdateBalls();
    }

    public void AddBall()
    {
        AddBall(1);
    }

    public void LoseBall(int value)
    {
        balls -= value;
        display.DisplayText("Ball Lost", 5f);
        UpdateBalls();
    }

    public void LoseBall()
    {
        LoseBall(1);
    }

    private void UpdateBalls()
    {
        // The count is clamped at 0 and any count of 0 ends the game: with 1 ball, LoseBall gives
        // 0 and GameOver replaces the Ball Lost message with GAME OVER..., since DisplayText cuts
        // off the earlier message.
        if (balls < 0)
        {
            balls = 0;
        }
        ballsText.text = "Balls: " + balls;
        if (balls <= 0)
        {
            GameOver();
        }
    }

    public bool IsGameOver()
    {
        return gameOver;
    }
}
