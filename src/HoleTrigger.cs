/*
 * Catches the ball in a hole: on entry the ball moves to the BallInHole layer and the guard
 * collider is enabled, each physics step while inside it is pressed down by holdForce, and
 * FireBall pushes it out. On exit the ball goes to BallOnFloor and the guard is disabled.
 */
using UnityEngine;

public class HoleTrigger : MonoBehaviour {

    [HideInInspector]
    public bool hold;

    public float holdForce = 2f;
    public Collider guard;

    private Rigidbody player;
    private bool keep = true;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.gameObject.layer = LayerMask.NameToLayer("BallInHole");
            player = other.attachedRigidbody;
            hold = true;
            guard.enabled = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.gameObject.layer = LayerMask.NameToLayer("BallOnFloor");
            // Halves the ball's speed as it leaves, e.g. 8 units/s becomes 4.
            other.attachedRigidbody.velocity /= 2f;
            player = null;
            hold = false;
            keep = true;
            guard.enabled = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player") && keep)
        {
            other.attachedRigidbody.AddForce(Vector3.down * holdForce);
        }
    }

    public void FireBall(Vector3 force)
    {
        if(player != null)
        {
            // The fired ball is no longer held down; keep is set back when it leaves the hole.
            keep = false;
            player.AddForce(force);
        }
    }
}
