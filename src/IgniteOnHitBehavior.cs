/*
 * On contact with a non-ignored, non-dodging target that can burn, deals bonusDamage if it is
 * already burning and alive, then refreshes its burn.
 */
using UnityEngine;
using System.Collections.Generic;

public class IgniteOnHitBehavior : MonoBehaviour {

	public List<Collider> ignoreByObject;
	public int ticks;
	public int bonusDamage;

	void OnTriggerEnter (Collider other) {
		if (!ignoreByObject.Contains (other)) {
			Burning burning = other.GetComponent<Burning>();
			if (burning != null && !other.GetComponent<PlayerDodge>().Dodging) {
				if (burning.timer > 0 && other.GetComponent<PlayerHealth>().health > 0) {
					other.GetComponent<PlayerHealth>().health -= bonusDamage;

					// Only the hit that brings health to zero or below logs a death, crediting
					// this missile's host.
					if (other.GetComponent<PlayerHealth>().health <= 0) {
						MatchEventLog.AddEvent (new PlayerDiedEvent (GetComponent<MissileHost>().host, other.GetComponent<PlayerName>().number));
					}
				}
				// Ticks only rise to this missile's count; a longer existing burn is kept.
				if (burning.ticksRemaining < ticks) {
					burning.ticksRemaining = ticks;
				}
				burning.lastBurnSource = GetComponent<MissileHost>().host;
			}
		}
	}
}
