/*
 * Each entry by a Player-tagged collider adds this rollover's score. The first entry also turns on
 * this rollover's multiplier: it calls DeactivateAll on the GateRolloverController, lights the
 * lamp and adds the multiplier to the ScoreController. DeactivateMultiplier removes the multiplier
 * only if it was added, so repeated calls take it off once.
 */
using UnityEngine;

public class Rollover : MonoBehaviour {
    public LightScript lightScript;
    public GateRolloverController groc;
    private ScoreController scoreController;
    public int score = 100, multiplier = 1;
    public bool multiplierActivated;

    // Use this for initialization
    void Start () {
        GameObject go = GameObject.FindGameObjectWithTag("ScoreController");
        if (go != null) {
            scoreController = go.GetComponent<ScoreController>();
        }
        // This switches the light off at start; if multiplierActivated was already true,
        // RemoveMultiplier is called once here.
        DeactivateMultiplier();
    }

    void OnTriggerEnter(Collider other) {

        if (other.gameObject.tag.Contains("Player")) {
            ActivateMultiplier();
            scoreController.AddScore(score);
        }
    }

    void ActivateMultiplier() {
        if (!multiplierActivated) {
            // This runs before multiplierActivated is set, so if it reaches this rollover's
            // DeactivateMultiplier, no multiplier is removed.
            groc.DeactivateAll();
            multiplierActivated = true;
            lightScript.FlipSwitch(true);
            scoreController.AddMultiplier(multiplier);
        }
        
    }
    public void DeactivateMultiplier() {
        if (multiplierActivated) {
            scoreController.RemoveMultiplier(multiplier);
        }
        multiplierActivated = false;
        lightScript.FlipSwitch(false);
    }
}
