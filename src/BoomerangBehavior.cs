/*
 * Turns a thrown boomerang around once: after time seconds, or at once on touching an object named
 * Cube, it reverses velocity and both spins, starts the death timer at time seconds, lets it be
 * caught, and disables itself so the flip never repeats.
 */
using UnityEngine;

public class BoomerangBehavior : MonoBehaviour {
	public HealOnCatchBehavior heal;
	public DeathOverTimeController death;
	public LinearMotionController motion;
	public RotationBehavior rotation;
	public RotationBehavior rotation2;
	public float time;
	private float elapsedTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime += Time.deltaTime;
		if (elapsedTime >= time) {
			death.enabled = true;
			death.timeRemaining = time;
			this.heal.canBeCaught = true;
			motion.velocity = motion.velocity * -1;
			rotation.rotation*=-1;
			rotation2.rotation*=-1;
			this.enabled = false;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Cube") {
			Debug.LogWarning("You're still using hacky collision on boomerangs");
			// Raising elapsedTime to time makes the next Update perform the turnaround; a value
			// already past time is left alone.
			if(elapsedTime <time)
				elapsedTime = time;
		}
	}
}
