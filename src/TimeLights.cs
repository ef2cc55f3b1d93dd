/*
 * Blinks the first child. Every CicleTime seconds it is switched on, and a separate coroutine
 * switches it off OnTime seconds later.
 */
using UnityEngine;
using System.Collections;

public class TimeLights : MonoBehaviour {

    public float CicleTime = 2f;
    public float OnTime = 1f;
    
    private bool LightsOn;
    private GameObject LightsGroup;

    void Start() {

        // Blinking starts only if an active level with an active aircraft exists at Start.
        if (Level.ActiveLevel != null && Level.ActiveLevel.ActiveAircraft != null) {
            LightsGroup = transform.GetChild(0).gameObject;

            StartCoroutine(updateValue());
        }
    }

    IEnumerator updateValue() {

		while (true) {
            LightsOn = true;
            LightsGroup.SetActive(LightsOn);
            StartCoroutine(updateValueOff());
            yield return new WaitForSeconds(CicleTime);
		}			
	}

    IEnumerator updateValueOff() {

        yield return new WaitForSeconds(OnTime);
        
        LightsOn = false;
        LightsGroup.SetActive(LightsOn);

    }
}
