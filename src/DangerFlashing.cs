using UnityEngine;

/// <summary>
/// Fades the colour up over one second, then down over the next, as a two-second cycle.
/// </summary>
public class DangerFlashing : MonoBehaviour {
	bool upSwing = false;
	float timer = 0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// The timer stays between 0 and 1 and serves directly as the colour strength.
		if (timer > 1) {
			timer -= 1;
			upSwing = !upSwing;
		}
		if (upSwing) {
			
			renderer.material.color = new Color (timer,0.3f*timer, 0.0f);
			
		} else {
			
			renderer.material.color = new Color(1-timer,0.3f*(1-timer), 0.0f);
		}
	}
	}
