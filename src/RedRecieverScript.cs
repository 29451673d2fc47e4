/*
 * Counts ball catches, at most one per second. The first catch adds firstScore, activates every
 * BlackBlockerScript and lights the first light. The second adds secondScore and lights the second
 * light. The third calls AddBall and starts a flashing sequence, after which Reset clears the
 * count, the blockers and the lights. Each catch also plays its own clip, a cheer and a display
 * message, with durations of 10, 15 and 20 seconds.
 */
using UnityEngine;
using System.Collections;

public class RedRecieverScript : MonoBehaviour {

    public BlackBlockerScript[] blockers;
    public LightScript[] lights;
    public int firstScore = 500, secondScore = 2000;
    public AudioClip[] clips;
    public CheeringSound cs;
    public bool debug;
    public GameObject extraBall;
    public DisplayScript ds;

    /// <summary>
    /// Seconds since the last counted hit; it starts at zero, so no hit counts during the first
    /// second after start.
    /// </summary>
    private float time;
    private int count;
    private GameController gc;
    private ScoreController sc;
    private AudioSource source;
    /// <summary>
    /// True while AllThree is flashing the lights; Hit ignores every catch during that time.
    /// </summary>
    private bool locked;

    // Use this for initialization
    void Start () {
        // Hit uses indices 0 to 2 of lights and clips, so each array needs at least three entries;
        // these checks only log an error.
        if (lights.Length < 3) {
            Debug.LogError("Must have 3 or more lights");
        }

        if (clips.Length < 3) {
            Debug.LogError("Must have 3 or more sound clips");
        }

        gc = FindObjectOfType<GameController>();
        sc = FindObjectOfType<ScoreController>();
        source = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;

        // With debug on, pressing F spawns an extra ball 0.05 units along the receiver's up axis.
        if (debug && Input.GetKeyDown(KeyCode.F)) {
            Instantiate(extraBall, transform.position + transform.up * .05f, Quaternion.identity);
        }
	}

    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag.Contains("Player")&&time >= 1f) {
            Hit();
        }
    }

    void Hit() {
        if (!locked) {
            time = 0f;
            if (count == 0) {
                sc.AddScore(firstScore);
                foreach (BlackBlockerScript bbs in blockers) {
                    bbs.active = true;
                }
                lights[0].FlipSwitch(true);
                source.clip = clips[0];
                source.Play();
                cs.PlayCheering(10f);
                ds.DisplayText("IT'S GOOD", 10f);
            }
            else if (count == 1) {
                sc.AddScore(secondScore);
                lights[1].FlipSwitch(true);
                source.clip = clips[1];
                source.Play();
                cs.PlayCheering(15f);
                ds.DisplayText("ANOTHER CATCH!", 15f);
            }
            else if (count == 2) {
                gc.AddBall();
                lights[2].FlipSwitch(true);
                StartCoroutine(AllThree());
                source.clip = clips[2];
                source.Play();
                cs.PlayCheering(20f);
                ds.DisplayText("TOUCH-DOWN!!!", 20f);
            }
        
            // After the third catch count becomes 3, but AllThree has already set locked before
            // its first yield, so no catch reaches this point again until Reset sets count back to
            // 0.
            count++;
        }
    }

    IEnumerator AllThree() {
        locked = true;
        foreach(BlackBlockerScript bbs in blockers) {
            bbs.active = false;
        }

        int i = 0;
        bool onOff = true;
        // 40 passes, 0.2 s apart, make the flashing last about 8 seconds; all lights change
        // together, and the first pass turns them off.
        while (i < 40) {
            foreach(LightScript ls in lights) {
                ls.FlipSwitch(!onOff);
            }
            onOff = !onOff;
            i++;
            yield return new WaitForSeconds(.2f);
        }
        // Unlocking and Reset happen in the same frame, so no catch can land between them.
        locked = false;
        Reset();
    }

    public void Reset() {
        count = 0;
        foreach (BlackBlockerScript bbs in blockers) {
            bbs.active = false;
            
        }
        foreach (LightScript ls in lights) {
            ls.FlipSwitch(false);
        }
    }

}
