/*
 * Once the game is over and nothing is being displayed, this moves the camera to the high-score
 * view and shows the high-score panel. It then swaps every 10 seconds between the panel for scores
 * 1 to 5 and the one for scores 6 to 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoresDiplay : MonoBehaviour {
    public GameObject scores1To5, scores6To10, Highscores;
    public DisplayScript ds;

    private GameController gc;
    private CameraScript cs;
    /// <summary>
    /// Seconds counted only while the game-over view is active; it is never reset, so the cycle
    /// carries on across frames.
    /// </summary>
    private float time;

    // Use this for initialization
    void Start () {
        gc = FindObjectOfType<GameController>();
        cs = Camera.main.GetComponent<CameraScript>();
    }
	
	// Update is called once per frame
	void Update () {
        if (!ds.Displaying && gc.IsGameOver()) {
            cs.ToHighscores();
            Highscores.SetActive(true);
            time += Time.deltaTime;

            // time % 20 gives a 20-second cycle; e.g. at 13.5 s the remainder is 13.5, so scores 6
            // to 10 show, and at 21 s it is 1, so scores 1 to 5 show again.
            if (time % 20 < 10) {
                scores1To5.SetActive(true);
                scores6To10.SetActive(false);
            } else {
                scores1To5.SetActive(false);
                scores6To10.SetActive(true);
            }
        }
	}
}
