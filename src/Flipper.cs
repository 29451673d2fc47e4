/*
 * Turns a button held under flipKey into a hinge spring target: pressedPos while held during a
 * running game, resetPos otherwise, applied each physics step.
 */
using UnityEngine;

public class Flipper : MonoBehaviour {

    public float hitStrength = 10000f;
    public float flipperDamp = 150f;
    public float pressedPos = 45f;
    public float resetPos;
    public string flipKey;

    public JointSpring spring;

    private HingeJoint hinge;
    private bool pressed;
    private AudioSource flipSound;
    private GameController gameController;

	// Use this for initialization
	void Start () {
	    hinge = GetComponent<HingeJoint>();
        // The spring is rebuilt here from hitStrength and flipperDamp, replacing whatever the
        // public field held.
        spring = new JointSpring();
        spring.spring = hitStrength;
        spring.damper = flipperDamp;
        flipSound = GetComponent<AudioSource>();

        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if(gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(!gameController.IsGameOver() && gameController.gameOn)
        {
            // The sound plays once per press, not on each frame the button is held.
            if (Input.GetButtonDown(flipKey))
            {
                flipSound.Play();
            }

            if (Input.GetButton(flipKey))
			{
				pressed = true;
			}
			else
			{
				pressed = false;
			}
        }
        else
        {
            pressed = false;
        }
	}

	void FixedUpdate ()
    {

		if(pressed){
			spring.targetPosition = pressedPos;
		}
		else{
			spring.targetPosition = resetPos;
		}
		
		// JointSpring is a struct, so the new target takes effect only when the copy is assigned
		// back to the hinge.
		hinge.spring = spring;
	}
}
