/*
 * Handles a ball falling into the drain trigger. The main ball is stopped and, after 3 s, moved
 * back to the Respawn spot unless the game is over; it costs a ball only if stopper.Up has been
 * true for longer than gracePeriod. A drained extra ball is destroyed and tells ExtraBallHole to
 * fire the held ball.
 */
using UnityEngine;
using System.Collections;

public class Die : MonoBehaviour {

    public GameObject playerObject;
    public float gracePeriod = 10f;
    public Stopper stopper;
    public LeftStopper leftStopper;
    public ComboScript leftCombo;
    public ExtraBallHole extra;
    public RedRecieverScript reciever;
    public DisplayScript ds;

    private Transform respawn;
    private AudioSource dropSound;
    private GameObject player;
    private GameController gameController;

    private float time;

	// Use this for initialization
	void Start () {
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
    }

    void Awake()
    {
        respawn = GameObject.FindGameObjectWithTag("Respawn").transform;
        dropSound = GetComponent<AudioSource>();
    }

    void Update()
    {
        // The grace timer runs only while stopper.Up is true; NewBall and SpawnBall zero it and
        // lower the stopper. With gracePeriod 10, a drain after 6 s of Up shows Ball Recovered and
        // costs nothing.
        if (stopper.Up)
        {
            time += Time.deltaTime;
        }
    }
	
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.attachedRigidbody.velocity = Vector3.zero;
            player = other.gameObject;
            StartCoroutine(ReloadBall());
        }
        else if (other.CompareTag("PlayerExtra"))
        {
            other.attachedRigidbody.velocity = Vector3.zero;
            Destroy(other.gameObject);
            extra.Fire();
        }
    }

    IEnumerator ReloadBall()
    {
        if(time > gracePeriod)
        {
            gameController.LoseBall();
            yield return new WaitForSeconds(3f);
        }
        else
        {
            ds.DisplayText("Ball Recovered!", 10f);
            yield return new WaitForSeconds(3f);
        }

        if(!gameController.IsGameOver())
        {
            NewBall();
        }
    }

    /*
     * Respawns the ball after timeout.
     */
    public void NewBall()
    {
        // Reuses the ball stored on its last drain, so this needs a Player ball to have entered
        // first; SpawnBall creates a new ball instead.
        player.transform.position = respawn.position;
        dropSound.Play();
        stopper.Reset();
        leftStopper.Reset();
        leftCombo.DeactivateCombo();
        reciever.Reset();
        time = 0f;
    }

    public void SpawnBall()
    {
        Instantiate(playerObject, respawn.position, Quaternion.identity);
        dropSound.Play();
        stopper.Reset();
        leftStopper.Reset();
        leftCombo.DeactivateCombo();
        reciever.Reset();
        time = 0f;
    }
}
