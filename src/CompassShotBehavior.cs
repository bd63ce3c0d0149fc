/*
 * On a CompassShot missile, the first non-ignored collider with PlayerHealth makes it report its
 * direction to the host; the component then removes itself, so later hits report nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompassShotBehavior : MonoBehaviour {

	public Direction direction;
	public CompassShot host;
	public List<Collider> ignoreByObject;
	

	
	void OnTriggerEnter(Collider other){
		if (!ignoreByObject.Contains(other)) {	
		
			PlayerHealth health = other.GetComponent<PlayerHealth>();
			if(health!=null){
				host.AddDirection(this.direction);
				Destroy (this);
			}
		}
	}
}
