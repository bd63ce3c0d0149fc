/*
 * Toggles the attached light at random intervals: each on period lasts between minOn and maxOn
 * seconds, and each off period between minOff and maxOff.
 */
using UnityEngine;

public class LightFlicker : MonoBehaviour {

    public float minOn;
    public float maxOn;

    public float minOff;
    public float maxOff;

    float timer;
    float targetTime;

    bool on;

	// Use this for initialization
	void Start () {
        // targetTime starts at 0, so the first Update flips this random starting state and sets
        // light.enabled.
        on = (Random.Range(0f, 1f) > 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer > targetTime)
        {
            if (on)
            {
                targetTime = Random.RandomRange(minOff, maxOff);
                on = false;
                light.enabled = false;
            }
            else
            {
                targetTime = Random.RandomRange(minOn, maxOn);
                on = true;
                light.enabled = true;
            }
            // The timer is reset so that the next interval is measured from this toggle.
            timer = 0;
        }
	}
}
