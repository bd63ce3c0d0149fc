using UnityEngine;
using System.Collections;

public class StartFlasher : MonoBehaviour {
	public float on;
	public float off;

	// Use this for initialization
	void Start () {
		StartCoroutine("Flash");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loops until stopped; on and off are seconds shown and hidden.
	/// </summary>
	IEnumerator Flash() {
		while (true) {
			renderer.enabled = true;
			yield return new WaitForSeconds(on);
			renderer.enabled = false;
			yield return new WaitForSeconds(off);
		}
	}
}
