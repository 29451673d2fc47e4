/*
 * Switches the first Light on this object or its children, found in Awake so other scripts can use
 * it from their Start.
 */
using UnityEngine;

public class LightScript : MonoBehaviour {

    private Light myLight;

	// Use this for initialization
	void Awake () {
        myLight = GetComponentInChildren<Light>();
	}

    public void FlipSwitch(bool onOff)
    {
        myLight.enabled = onOff;
    }

    public bool GetLightState()
    {
        return myLight.enabled;
    }
}
