/*
 * Once the ball touches any collider not in ignoreByObject it becomes a pickup with damage and
 * motion switched off; a player whose first attack is "NONE" then takes it on touch, or even in
 * flight while dodging.
 */
using UnityEngine;
using System.Collections.Generic;

public class DodgeballBehavior : MonoBehaviour {
	public bool canBePickedUp;
	public List<Collider> ignoreByObject;
	
	// Update is called once per frame
	void Update () {
		if (canBePickedUp) {
			GetComponent<DamageOnHitBehavior>().enabled = false;
			GetComponent<LinearMotionController>().enabled = false;
		}
	}

	void OnTriggerEnter(Collider other){
		PlayerDodge dodgeScript = other.GetComponent<PlayerDodge>();
		if (dodgeScript != null) {
			// This check runs before canBePickedUp is set, so a first contact with a non-dodging
			// player is not a pickup.
			if(canBePickedUp || dodgeScript.Dodging){
				PlayerAttack attackScript = other.GetComponent<PlayerAttack>();
				if(attackScript!=null && attackScript.attack1Name == "NONE"){
					attackScript.attack1Name = "Dodgeball";
					Destroy(this.gameObject);
				}
			}
		}
		if(!ignoreByObject.Contains(other))
			canBePickedUp = true;

	}
	
}
