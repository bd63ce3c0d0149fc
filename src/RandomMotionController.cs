/*
 * Adds a random vector of length up to power to a LinearMotionController's velocity once per
 * frequency seconds.
 */
using UnityEngine;

public class RandomMotionController : MonoBehaviour {
	public float frequency;
	public float power;

	private float timer;

	private LinearMotionController motion;
	// Use this for initialization
	void Start () {
		motion = GetComponent<LinearMotionController> ();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Loops for long frames: frequency 0.5 and 1.2 seconds accumulated give two kicks and
		// leave 0.2.
		while(timer >= frequency){
			timer -= frequency;
			Vector2 force = Random.insideUnitCircle * power;
			motion.velocity = motion.velocity + new Vector3(force.x, force.y, 0);
		}
	}
}
