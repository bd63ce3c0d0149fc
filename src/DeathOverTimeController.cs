using UnityEngine;

public class DeathOverTimeController : MonoBehaviour {
	public float timeRemaining;
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs in LateUpdate so the object still gets the Update of the frame it expires in.
		timeRemaining -= Time.deltaTime;
		if (timeRemaining <= 0) {
			Destroy (gameObject);
		}
	}
}
