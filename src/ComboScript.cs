/*
 * Watches a set of red blockers each frame; when all are on, a combo instance adds comboMultiplier
 * to the score once and lights its light, while a non-combo instance awards an extra ball and
 * flashes the blockers. DeactivateCombo switches the blockers off and takes back the multiplier if
 * it was added.
 */
using UnityEngine;
using System.Collections;

public class ComboScript : MonoBehaviour {

    public RedBlockerScript[] parts;
    public LightScript multiplierLight;
    public int comboMultiplier;
    public bool combo;

    private ScoreController scoreController;
    private GameController gameController;
    private bool multiplierActivated;
    private bool flashing;

    // Use this for initialization
    void Start () {
        flashing = false;
        multiplierActivated = false;
        if (multiplierLight != null)
        {
            multiplierLight.FlipSwitch(multiplierActivated);
        }

        GameObject controllerObject = GameObject.FindGameObjectWithTag("ScoreController");
        if (controllerObject != null)
        {
            scoreController = controllerObject.GetComponent<ScoreController>();
        }

        controllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (controllerObject != null)
        {
            gameController = controllerObject.GetComponent<GameController>();
        }
    }

	// Update is called once per frame
	void Update () {

        bool allOn = true;
        foreach (RedBlockerScript blocker in parts)
        {
            // While the flash runs, allOn stays false, so the blockers it switches on cannot award
            // another ball.
            if (blocker.onOff == false || flashing == true)
            {
                allOn = false;
            }
        }

        if (combo)
        {
            DoCombo(allOn);
        }
        else if (allOn == true && combo == false)
        {
            AddBall();
        }
	}

    protected virtual void DoCombo(bool allOn)
    {
        // multiplierActivated makes the bonus apply once; it stays applied until DeactivateCombo
        // clears it.
        if (!multiplierActivated && allOn)
        {
            multiplierActivated = true;
            scoreController.AddMultiplier(comboMultiplier);
            multiplierLight.FlipSwitch(multiplierActivated);
        }
    }

    protected virtual void AddBall()
    {
        if (flashing == false)
        {
            flashing = true;
            gameController.AddBall();
            StartCoroutine(FlashLights());
        }
    }

    public void DeactivateCombo()
    {
        foreach (RedBlockerScript blocker in parts)
        {
            blocker.SetOnOff(false);
        }

        // Only a multiplier that was added is removed, so calling this twice does not lower the
        // score multiplier twice.
        if (multiplierActivated)
        {
            scoreController.RemoveMultiplier(comboMultiplier);
        }
        
        multiplierActivated = false;
        multiplierLight.FlipSwitch(multiplierActivated);
    }

    private IEnumerator FlashLights()
    {
        bool onOff = false;
        // Four steps 0.2 s apart set the blockers on, off, on, off, so they end off and the set
        // must be lit again before another award.
        for (int i = 0; i < 4; i++)
        {
            foreach (RedBlockerScript blocker in parts)
            {
                blocker.SetOnOff(!onOff);
            }

            onOff = !onOff;
            yield return new WaitForSeconds(0.2f);
        }

        flashing = false;
        yield break;
    }
}
