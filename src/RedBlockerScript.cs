/*
 * Each time a collider whose tag contains "Player" enters the trigger, this flips the on/off
 * state, sets the LightScript to match and awards the points value.
 */
using UnityEngine;

public class RedBlockerScript : MonoBehaviour {
    public bool onOff;
    public LightScript myLight;
    public int points = 50;
    private ScoreController scoreController;
	// Use this for initialization
	void Start () {
        GameObject go = GameObject.FindGameObjectWithTag("ScoreController");
        if (go != null) {
            scoreController = go.GetComponent<ScoreController>();
        }
	}
	
    void OnTriggerEnter(Collider other) {
        if (other.tag.Contains("Player")) {
            SetOnOff(!onOff);
            scoreController.AddScore(points);
        }
    }

    /// <summary>
    /// Sets the state and switches the light to the same value, so the two stay matched.
    /// </summary>
    public void SetOnOff(bool on) {
        onOff = on;
        myLight.FlipSwitch(onOff);
    }

}
