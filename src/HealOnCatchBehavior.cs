/*
 * A projectile whose heal amount grows with each player it hits and is given to a player allowed
 * to catch it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealOnCatchBehavior : MonoBehaviour {

	public int maxHeal;
	public int minHeal;
	public int healPerDamageInstance;
	public List<Collider> ignoreByObject;
	public List<Collider> canBeCaughtBy;
	private int heal;
	public bool canBeCaught;

	// Use this for initialization
	void Start () {
		heal = minHeal;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {
		if (!ignoreByObject.Contains (other)) {
			PlayerHealth playerHealth = other.GetComponent<PlayerHealth>();
			if (playerHealth != null && !other.GetComponent<PlayerDodge>().Dodging) {
				// Heal rises per hit and is capped: min 5, step 3, max 10 gives 8, then 10 after
				// two hits.
				heal += healPerDamageInstance;
				if (heal > maxHeal) {
					heal = maxHeal;
				}
			}
		}

		// Runs independently of the block above, so one contact can both raise heal and apply it.
		if (canBeCaught && canBeCaughtBy.Contains (other)) {
			PlayerHealth playerHealth = other.GetComponent<PlayerHealth>();
			if (playerHealth != null && !other.GetComponent<PlayerDodge>().Dodging) {
				playerHealth.health += heal;
				if (playerHealth.health > playerHealth.maxHealth) {
					playerHealth.health = playerHealth.maxHealth;
				}
			}
		}
	}
}
