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
            // Moving the ball between these layers changes what it collides with; both layers must
            // exist.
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
            // Halving the speed on exit damps the ball as it leaves the hole.
            other.attachedRigidbody.velocity /= 2f;
            player = null;
            hold = false;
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
            // After the first firing, keep stays false, so no later ball is held down in the hole.
            keep = false;
            player.AddForce(force);
        }
    }
}
