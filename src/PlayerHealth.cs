/*
 * Each frame sizes and colours a bar from f = health / maxHealth. Width 2f centred at f - 1 keeps
 * the left edge at -1, and colour goes green, yellow, red, e.g. f 0.75 gives r 0.5, g 1.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	public GameObject bar;
	public int health;
	public int maxHealth;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		float heatpower = (float)health / maxHealth;
		bar.transform.localScale = new Vector3 (2 * heatpower, 0.1f, 0.1f);
		bar.transform.localPosition = new Vector3 (heatpower - 1, 1.3f, 0);

		Color heat = new Color (0, 0, 0);
		if (heatpower >= 0.5f) {
			heat.r = 1 - ((heatpower - 0.5f) * 2f);
			heat.g = 1;
		} else {
			heat.r = 1;
			heat.g = heatpower * 2f;
		}

		bar.renderer.material.color = heat;
		
	}
}
