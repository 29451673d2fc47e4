/*
 * When an object whose tag contains "Player" collides with it, this pushes the object away from
 * the bumper, adds this bumper's score, rings the bell, turns on the child Light and fires the
 * "Light Up" trigger. Update switches the light off again after about 0.1 seconds.
 */
using UnityEngine;

public class PopBumper : MonoBehaviour {
    public float bounceForce;
    public int score;
    AudioSource bell;
    Animator anim;
    Light myLight;
    ScoreController scoreController;
    /// <summary>
    /// Seconds the light has been on; it only counts while the light is enabled.
    /// </summary>
    float time;

	// Use this for initialization
	void Start () {
        bell = GetComponent<AudioSource>();
        myLight = GetComponentInChildren<Light>();
        anim = GetComponent<Animator>();
        // The ScoreController is looked up by tag once at start; if no object has that tag, the
        // field stays null.
        GameObject go = GameObject.FindGameObjectWithTag("ScoreController");
        if (go != null) {
            scoreController = go.GetComponent<ScoreController>();
        }
    }
	
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag.Contains("Player")) {
            // The direction runs from the bumper's position to the ball's and is not normalized,
            // so the push grows with the distance between their centers as well as with
            // bounceForce.
            other.rigidbody.AddForce((other.transform.position - transform.position) * bounceForce);
            scoreController.AddScore(score);
            bell.Play();
            myLight.enabled = true;
            anim.SetTrigger("Light Up");
        }
    }


    // Update is called once per frame
    void Update () {
        if (myLight.enabled) {
            time += Time.deltaTime;
            // time is reset only when the light goes off, so a hit while the light is already lit
            // does not restart the 0.1 s window.
            if (time >= .1f) {
                myLight.enabled = false;
                time = 0f;
            }
        }
	}
}
