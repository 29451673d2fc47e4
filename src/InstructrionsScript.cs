/*
 * Before a game starts, clicking this object moves the camera to the rules view and sets the
 * animator's "looking" flag. A later click, at least one second after, returns the camera to its
 * default view and clears the flag. While gameOn is true, the flag is set to true every frame.
 */
using UnityEngine;

public class InstructrionsScript : MonoBehaviour {
    private CameraScript cs;
    private GameController gc;
    private bool looking;
    /// <summary>
    /// Seconds since the rules view was opened; OnMouseOver sets it back to zero.
    /// </summary>
    private float time;
    private Animator anim;
	// Use this for initialization
	void Start () {
        cs = Camera.main.GetComponent<CameraScript>();
        anim = GetComponent<Animator>();
        gc = FindObjectOfType<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;

        // The one-second check keeps a click made soon after opening the rules from closing them
        // straight away.
        if (looking && Input.GetMouseButtonDown(0) && time >= 1f) {
            cs.ToDefault();
            looking = false;
            anim.SetBool("looking", false);
        }

        if (gc.gameOn) {
            anim.SetBool("looking", true);
        }
	}

    void OnMouseOver() {
        if (Input.GetMouseButtonDown(0) && !looking && !gc.gameOn) {
            looking = true;
            cs.ToRules();
            time = 0f;
            anim.SetBool("looking", true);
        }
    }
}
