/*
 * Deals fixed damage to a player whose collider enters this trigger, spawns a hit effect, plays
 * the hit animation, and logs a death credited to the MissileHost owner when health reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageOnHitBehavior : MonoBehaviour {
	public int damage;
	public List<Collider> ignoreByObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// Disabled components still receive trigger callbacks, so this check is what lets
		// DodgeballBehavior switch damage off.
		if (!this.enabled)
			return;
		if (!ignoreByObject.Contains(other)) {	
			PlayerHealth health = other.GetComponent<PlayerHealth>();
			// Dead players, dodging players and ignored colliders take nothing; a target with
			// PlayerHealth also needs PlayerDodge, AnimationController and PlayerName. Requiring
			// health above zero means this component logs a kill once.
			if(health!=null && health.health>0 && !other.GetComponent<PlayerDodge>().Dodging){
				
				health.health -= damage;

				Instantiate(Resources.Load("Hit Billboard"), transform.position, Quaternion.identity);
				other.GetComponent<AnimationController>().Hit();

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
