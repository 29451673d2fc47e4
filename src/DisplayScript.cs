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
        this.StopAllCoroutines();
        this.StartCoroutine(CoDisplay(text, time));
    }

    /// <summary>
    /// Overlapping calls are not queued; a new call stops the earlier one, so the newest message keeps
    /// the display for its whole time.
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
