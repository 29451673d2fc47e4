/*
 * A click on this object starts a game: it moves the camera to the game view, shows "Game Start!"
 * for 5 seconds, sets gameOn, plays the coin sound and the "play" trigger, spawns a ball through
 * Die and lowers the background music to 0.1. Each click repeats all of this.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
    public DisplayScript ds;
    public Animator anim;
    public Die die;
    public AudioSource bgm;

    private CameraScript cs;
    private GameController gc;
    private AudioSource coin;
    // Use this for initialization
    void Start () {
        cs = Camera.main.GetComponent<CameraScript>();
        gc = FindObjectOfType<GameController>();
        coin = GetComponent<AudioSource>();
    }

    /// <summary>
    /// OnMouseOver runs every frame the pointer is over the collider, so GetMouseButtonDown limits
    /// the action to the frame of the click.
    /// </summary>
    void OnMouseOver () {
        if (Input.GetMouseButtonDown(0)) {
            cs.ToGame();
            ds.DisplayText("Game Start!", 5f);
            gc.gameOn = true;
            coin.Play();
            anim.SetTrigger("play");
            die.SpawnBall();
            bgm.volume = .1f;
        }
    }
}
