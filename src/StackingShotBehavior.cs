/*
 * When a shot hits a player who is not dodging, it adds a stack on the host and destroys itself. A
 * shot destroyed any other way clears the host's stacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class StackingShotBehavior : MonoBehaviour {
	public List<Collider> ignoreByObject;
	
	public StackingShotMissile host;
	
	private bool hit;

	void OnTriggerEnter(Collider other){
		if(!ignoreByObject.Contains(other)){
			PlayerHealth health = other.GetComponent<PlayerHealth>();
			if(health != null){
				PlayerDodge dodge = other.GetComponent<PlayerDodge>();
				// Targets without a PlayerDodge, or in mid-dodge, are passed through.
				if(dodge != null && !dodge.Dodging) {
					hit = true;
					host.AddStack(other);
					Destroy(gameObject);
				}
			}
		}
	}

	void OnDestroy(){
		if(!hit){
			host.ClearStacks();
		}
	}
}
