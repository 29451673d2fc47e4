using UnityEngine;
using System.Collections;

public class CheeringSound : MonoBehaviour {

    private AudioSource source;
    private System.Object obj;

	// Use this for initialization
	void Start () {
        source = GetComponent<AudioSource>();
        obj = new System.Object();
    }

    /// <summary>
    /// A new call stops the earlier one, so the newest cheer sets the volume for its whole time.
    /// </summary>
    public void PlayCheering(float time)
    {
        this.StopAllCoroutines();
        this.StartCoroutine(PlaySound(time));
    }

    private IEnumerator PlaySound(float time)
    {
        // The lock does not serialise coroutines, because they all run on the main thread.
        lock (obj)
        {
            source.Play();
            // The fade-in takes about one second, in steps of 0.1 seconds, up to a volume of 0.3.
            for (float t = 0f; t <= 1f; t += 0.1f)
            {
                source.volume = Mathf.Lerp(0f, 0.3f, t);
                yield return new WaitForSeconds(0.1f);
            }
            source.volume = 0.3f;

            // The hold time is time minus 2 seconds, so time is the total length including both
            // one-second fades.
            yield return new WaitForSeconds(time - 2f);
            for (float t = 0f; t <= 1f; t += 0.1f)
            {
                source.volume = Mathf.Lerp(0.3f, 0f, t);
                yield return new WaitForSeconds(0.1f);
            }
            source.volume = 0f;
        }
    }


}
