/*
 * When an object whose tag contains "Player" enters this trigger, the main camera's CameraScript
 * switches to the release view if onOff is set and to the game view otherwise.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {

    public bool onOff;

    private CameraScript cs;

	// Use this for initialization
	void Start () {
        cs = Camera.main.GetComponent<CameraScript>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Contains("Player"))
        {
            if (onOff)
            {
                cs.ToRelease();
            }
            else
            {
                cs.ToGame();
            }
        }
    }
}
