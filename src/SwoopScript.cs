/*
 * Applies torque around the object's local right axis in FixedUpdate, with the sign chosen each
 * Update from the x Euler angle. It adds the score each time it enters a trigger tagged
 * SwoopTrigger.
 */
using UnityEngine;

public class SwoopScript : MonoBehaviour {
    public int score;

    private Rigidbody rb;
    private float turn;
    private float time;
    private ScoreController scoreController;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
        turn = 1f;
        scoreController = FindObjectOfType<ScoreController>();
    }

    void FixedUpdate() {
        rb.AddTorque(transform.right * .025f * turn);
    }

    // Update is called once per frame
    void Update () {
        time += Time.deltaTime;

        // Angles wrap at 360, so 358 to 360 and 0 to 2 count as level and get no torque; e.g. at
        // 350 degrees turn is 1, and at 30 degrees it is -1.
        if (transform.rotation.eulerAngles.x >= 358f || transform.rotation.eulerAngles.x <= 2f) {
            turn = 0f;
        }
        else if (transform.rotation.eulerAngles.x >= 180f) {
            turn = 1f;
        }
        else {
            turn = -1f;
        }
    }

    void OnTriggerEnter(Collider other) {
        // Entries less than 0.01 s after the last scored one are ignored.
        if (other.CompareTag("SwoopTrigger")&&time >= .01f) {
            time = 0f;
            scoreController.AddScore(score);
        }
    }
}
