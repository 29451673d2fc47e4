using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisplayScript : MonoBehaviour {

    public bool Displaying
    {
        get
        {
            return displaying;
        }
    }

    private bool displaying;
    private Text display;
    private System.Object obj;

	// Use this for initialization
	void Start () {
        display = GetComponent<Text>();
        obj = new System.Object();
	}
	
    public void DisplayText(string text, float time)
    {
        this.StartCoroutine(CoDisplay(text, time));
    }

    /// <summary>
    /// Overlapping calls are not queued; an earlier call's timeout can clear a newer message early.
    /// </summary>
    private IEnumerator CoDisplay(string text, float time)
    {
        lock (obj)
        {
            displaying = true;
            display.text = text;
            yield return new WaitForSeconds(time);
            display.text = string.Empty;
            displaying = false;
        }
    }
}
