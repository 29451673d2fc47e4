/*
 * Holding the Plunger button builds launch force, shown through the animator's Pull value;
 * releasing plays the plunger forward and pushes the ball in its trigger with the stored force.
 */
using UnityEngine;

public class Plunger : MonoBehaviour {

    public float maxForce;
    public float forceSpeed;
    public KeyCode pressKey;

    private float force;
    private float pullPos = 1f;
    private bool released;
    private AudioSource releaseSound;
    private Animator anim;
    private Rigidbody player;
    private GameController gc;

	// Use this for initialization
	void Start () {
        releaseSound = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        anim.SetFloat("Pull", pullPos);
        gc = FindObjectOfType<GameController>();
	}

    void Update()
    {
        if (!gc.IsGameOver() && gc.gameOn)
        {
            if (Input.GetButton("Plunger"))
            {
			    force += forceSpeed * Time.deltaTime;
            }

            if(force > maxForce)
            {
                force = maxForce;
            }

            if (Input.GetButtonUp("Plunger"))
            {
                releaseSound.Play();
                released = true;
            }

            if (!released && pullPos <= 1.1f)
            {
                // Pull drops from 1 at rest to 0 at full force, e.g. maxForce 100 and force 50
                // give 0.5.
                pullPos = 1f - force / maxForce;
            }
            else if (released || pullPos > 1f)
            {
                // After release Pull eases toward 2; past 1.4 Launch fires, and repeat calls add
                // no force since force is already zero. At 1.5 or more Pull snaps to about 0.8 and
                // released clears, so on the next frame Pull resets to 1.
                if (pullPos < 1.5f && released)
                {
                    pullPos = Mathf.Lerp(pullPos, 2f, Time.deltaTime * 10f);
                }
                else if (released)
                {
                    pullPos = Mathf.Lerp(0.8f, pullPos, Time.deltaTime * 10f);
                    released = false;
                }

                if (pullPos > 1.4f)
                {
                    Launch();
                }
            }

            anim.SetFloat("Pull", pullPos);
        }
    }

    private void Launch()
    {
        if (player != null)
        {
            player.AddForce(transform.forward * force);
        }
        force = 0f;
        released = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player = other.attachedRigidbody;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player = null;
        }
    }
}
