/*
 * Once HoleTrigger has held a ball for 2 s, an extra ball is spawned; after Fire is called, the
 * held ball is pushed out along fire.forward 1 s later and the hole is ready again. Both waits
 * share the time field.
 */
using UnityEngine;

public class ExtraBallHole : MonoBehaviour {

    public GameObject extraBall;
    public HoleTrigger hole;
    public float force;
    public Transform spawn;
    public Transform fire;

    private bool active;
    private bool fireBool;
    private float time;

    void Update()
    {
        if(hole.hold && !active)
        {
            time += Time.deltaTime;
            if(time >= 2f)
            {
                Begin();
                time = 0f;
            }
        }

        if(active && fireBool)
        {
            time += Time.deltaTime;
            if(time >= 1f)
            {
                FireBall();
                time = 0f;
            }
        }
    }

    public void Begin()
    {
        active = true;
        Instantiate(extraBall, spawn.position, Quaternion.identity);
    }

    public void Fire()
    {
        fireBool = true;
        // Zeroing here starts the 1 s count fresh.
        time = 0f;
    }

    void FireBall()
    {
        hole.FireBall(fire.forward * force);
        active = fireBool = false;
    }

}
