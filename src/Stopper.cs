/*
 * Sinks 0.5 units below its placed spot from the start, rises once a Player-tagged object leaves
 * its trigger, and Reset lowers it again. Die counts its grace time only while Up is true.
 */
using UnityEngine;

public class Stopper : MonoBehaviour {

    public float speed;

    public bool Up
    {
        get
        {
            return up;
        }
    }

    private Vector3 upPos;
    private Vector3 downPos;
    private bool up;

	// Use this for initialization
	void Start () {
        upPos = transform.position;
        downPos = upPos - Vector3.up * 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (up)
        {
            // Each frame covers a Time.deltaTime * speed fraction of the remaining gap.
            transform.position = Vector3.Lerp(transform.position, upPos, Time.deltaTime * speed);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, downPos, Time.deltaTime * speed);
        }
	}

    void OnTriggerExit(Collider other)
    {
        if (other.tag.Contains("Player"))
        {
            up = true;
        }
    }

    public void Reset()
    {
        up = false;
    }
}
