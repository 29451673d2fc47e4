/*
 * Holds a stopper at its placed spot until a Player-tagged object leaves its trigger, then eases
 * it 0.5 units down; Reset raises it again. Each frame it covers a Time.deltaTime * speed fraction
 * of the remaining gap.
 */
using UnityEngine;

public class LeftStopper : MonoBehaviour {

    public float speed;

    private Vector3 upPos;
    private Vector3 downPos;
    private bool up;

	// Use this for initialization
	void Start () {
        upPos = transform.position;
        downPos = upPos - Vector3.up * 0.5f;
        up = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (up)
        {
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
            up = false;
        }
    }

    public void Reset()
    {
        up = true;
    }
}
