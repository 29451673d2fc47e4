/*
 * Raises this blocker from 0.6 below its placed spot when active turns true, sweeps it along x,
 * and sinks it with its collider off while active is false. While inactive, timeOffset is kept
 * 2.05 s ahead of the clock, so it fixes when the sweep starts and stays put once active.
 */
using UnityEngine;

public class BlackBlockerScript : MonoBehaviour {

    public bool leftToRight;
    public bool active;

    private float timeOffset;
    private Vector3 start;
    private Vector3 down;
    private Collider col;

	// Use this for initialization
	void Start () {
	    col = GetComponent<Collider>();
        start = transform.position;
        down = start - Vector3.up * 0.6f;
        transform.position = down;
    }

    void Update()
    {
        if (active)
        {
            col.enabled = true;

            // On the first active frame the lerp factor is -0.05, clamped to 0, and it reaches 1
            // at timeOffset - 1, so the rise takes about 1.05 s and the blocker then waits at its
            // start spot for 1 s.
            if (Time.time >= timeOffset - 2.05f && Time.time < timeOffset)
            {
                transform.position = Vector3.Lerp(down, start, Time.time - timeOffset + 2f);
            }
            else if (Time.time >= timeOffset)
            {
                if (!leftToRight)
                {
                    // PingPong runs 0 up to 3.9 and back, so x sweeps between -1.7 and 2.2; the
                    // other branch covers the same range but starts from 2.2 and heads toward
                    // -1.7.
                    transform.position = new Vector3(Mathf.PingPong(Time.time - timeOffset, 3.9f) - 1.7f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(-Mathf.PingPong(Time.time - timeOffset, 3.9f) + 2.2f, transform.position.y, transform.position.z);
                }
            }
        }
        else
        {
            col.enabled = false;
            // The lerp by a fraction of the distance stalls a rounding step above down.y, so within
            // 0.001 the blocker counts as down and is set back to its place.
            if (transform.position.y - down.y > 0.001f)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, down.y, transform.position.z), Time.deltaTime);
            }
            else if(transform.position.y - down.y <= 0.001f)
            {
                if(transform.position.x != down.x)
                {
                    transform.position = down;
                }
            }
         
            timeOffset = Time.time + 2.05f;
        }
    }
}
