/*
 * Eases the main camera between fixed poses: it starts at start with before as the target, each To
 * method only swaps the target pose, and LateUpdate blends toward whichever target is current.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    public Transform start;
    public Transform before;
    public Transform game;
    public Transform release;
    public Transform scores;
    public Transform rules;
    public float movSpeed;
    public float rotSpeed;

    private Vector3 toPos;
    private Vector3 curPos;
    private Quaternion toRot;
    private Quaternion curRot;

	// Use this for initialization
	void Start () {
        transform.position = start.position;
        transform.rotation = start.rotation;
        toPos = before.position;
        toRot = before.rotation;
	}
	
	// Update is called once per frame
	void Update () {
        curPos = transform.position;
        curRot = transform.rotation;
	}

    void LateUpdate()
    {
        // For the first 2.5 s of Time.time the camera holds the start pose.
        if (Time.time > 2.5f)
        {
            // Each frame covers a fraction of the remaining gap, e.g. movSpeed 2 at 60 fps moves
            // about 3% of it, so the camera slows as it nears the target and never quite lands.
            transform.position = Vector3.Lerp(curPos, toPos, Time.deltaTime * movSpeed);
            transform.rotation = Quaternion.Slerp(curRot, toRot, Time.deltaTime * rotSpeed);
        }
    }

    public void ToHighscores()
    {
        toRot = scores.rotation;
        toPos = scores.position;
    }

    public void ToRules()
    {
        toRot = rules.rotation;
        toPos = rules.position;
    }

    public void ToRelease()
    {
        toRot = release.rotation;
        toPos = release.position;
    }

    public void ToGame()
    {
        toRot = game.rotation;
        toPos = game.position;
    }

    public void ToDefault()
    {
        toRot = before.rotation;
        toPos = before.position;
    }
}
