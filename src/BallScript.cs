/*
 * Each frame sets the rolling loop's volume from the ball's speed, and each collision plays the
 * hit sound while its source is enabled; with debug set, gravity is off and the input axes push
 * the ball.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {

    public AudioSource rollingSFX;
    public float maxVol;
    public float speedLimit = 1750;
    public bool debug;

    private AudioSource hitSound;
    private Rigidbody rb;

	// Use this for initialization
	void Start () {
        hitSound = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        
        // Speed over maxVol, clamped to 0..1: maxVol 10 and speed 5 give 0.5, and speed 20 gives
        // 1.
        rollingSFX.volume = Mathf.Clamp01(rb.velocity.magnitude / maxVol);

        if (debug)
        {
            rb.useGravity = false;
            float h = -Input.GetAxis("Horizontal");
            float v = -Input.GetAxis("Vertical");
            Vector3 move = new Vector3(h, 0.0f, v);
            rb.AddForce(move.normalized * Time.deltaTime * 50f);
        }
	}

    void OnCollisionEnter(Collision other)
    {
        if (hitSound.enabled)
        {
            hitSound.Play();
        }
    }
}
