/*
 * Damage grows with health already lost: a hit removes percentDamage of (maxHealth - health), cast
 * to int, so with max 100, health 40 and 0.5 it takes 30, and a full-health target takes 0. A kill
 * is logged for the MissileHost owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExecuteDamageOnHitBehavior : MonoBehaviour {
	public float percentDamage;

	public List<Collider> ignoreByObject;
	
	void OnTriggerEnter(Collider other){
		if (!ignoreByObject.Contains(other)) {	
			PlayerHealth health = other.GetComponent<PlayerHealth>();
			if(health!=null && health.health>0 && !other.GetComponent<PlayerDodge>().Dodging){
				health.health -= (int)((health.maxHealth-health.health) * percentDamage);
				if(health.health <= 0)
				{
					MatchEventLog.AddEvent(new PlayerDiedEvent(
						GetComponent<MissileHost>().host,
						other.GetComponent<PlayerName>().number));
				}
			}
		}
	}
}
