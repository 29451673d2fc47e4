/*
 * Shows the multiplier of active rollovers on three lights, with one lit for x1, x2 or x3.
 */
using UnityEngine;

public class GateRolloverController : MonoBehaviour {

    public Rollover[] rolloverTriggerScripts;
    public LightScript times1;
    public LightScript times2;
    public LightScript times3;

	// Update is called once per frame
	void Update () {
        // Each frame every active rollover sets the lights in turn, so the last active one in the
        // array wins; a multiplier other than 1 to 3, or no active rollover, leaves the lights as
        // they were.
        foreach (Rollover rt in rolloverTriggerScripts)
        {
            if (rt.multiplierActivated)
            {
                if (rt.multiplier == 1)
                {
                    times1.FlipSwitch(true);
                    times2.FlipSwitch(false);
                    times3.FlipSwitch(false);
                }
                else if (rt.multiplier == 2)
                {
                    times1.FlipSwitch(false);
                    times2.FlipSwitch(true);
                    times3.FlipSwitch(false);
                }
                else if (rt.multiplier == 3)
                {
                    times1.FlipSwitch(false);
                    times2.FlipSwitch(false);
                    times3.FlipSwitch(true);
                }
            }
        }
	}

    public void DeactivateAll()
    {
        foreach (Rollover rt in rolloverTriggerScripts)
        {
            rt.DeactivateMultiplier();
        }
    }
}
