using UnityEngine;
using System.Collections;

public class GuardScript : MonoBehaviour {

    public float speed;
    public float launch;

    private Vector3 upPos;
    private Vector3 downPos;
    private Rigidbody player;
    private bool down;
    private bool fire;

    // Use this for initialization
    void Start()
    {
        upPos = transform.position;
        // The guard lowers by 0.5 units when it drops.
        downPos = upPos - Vector3.up * 0.5f;
    }

    void FixedUpdate()
    {
        // Force is applied on every physics step while fire is set and the ball touches the guard,
        // so the total push depends on contact time.
        if(fire && player != null)
        {
            player.AddForce(transform.forward * launch);
        }
    }

	// Update is called once per frame
	void Update () {
        if (down)
        {
            transform.position = Vector3.Lerp(transform.position, downPos, Time.deltaTime * speed);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, upPos, Time.deltaTime * speed);
        }
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Contains("Player"))
        {
            player = other.rigidbody;
            StartCoroutine(Fire());
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag.Contains("Player"))
        {
            player = null;
        }
    }

    /// <summary>
    /// Two seconds after contact the push starts, and one second after that the guard lowers; until
    /// Reset clears fire, any later contact is pushed right away.
    /// </summary>
    private IEnumerator Fire()
    {
        yield return new WaitForSeconds(2f);
        fire = true;

        yield return new WaitForSeconds(1f);
        down = true;
    }

    public void Reset()
    {
        down = false;
        fire = false;
    }
}
