/*
 * When a Player-tagged object collides with it, this rings the bell, adds the score, pushes the
 * object along the bumper's forward axis, turns on the child Light and fires the "Light" trigger
 * on an Animator from this object or a parent. Update switches the light off after about 0.1 s.
 */
using UnityEngine;

public class TriBumper : MonoBehaviour {
    public float force;
    public int score;

    private AudioSource bell;
    private ScoreController scoreController;
    private Animator anim;
    private Light myLight;
    /// <summary>
    /// Seconds the light has been on; it is reset only when the light switches off.
    /// </summary>
    private float time;

    // Use this for initialization
    void Start () {
        bell = GetComponent<AudioSource>();
        anim = GetComponentInParent<Animator>();
        myLight = GetComponentInChildren<Light>();
        GameObject go = GameObject.FindGameObjectWithTag("ScoreController");
        if (go != null) {
            scoreController = go.GetComponent<ScoreController>();
        }
    }

    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag.Contains("Player")) {
            bell.Play();
            scoreController.AddScore(score);
            // The push always follows the bumper's forward axis, whatever the point of impact,
            // with a size set only by force.
            other.rigidbody.AddForce(transform.forward * force);
            myLight.enabled = true;
            anim.SetTrigger("Light");
        }
    }

    void Update () {
        if (myLight.enabled) {
            time += Time.deltaTime;
            if (time >= .1f) {
                myLight.enabled = false;
                time = 0f;
            }
        }
    }
}
