/*
 * Holds a projectile until it touches a burning target, then bursts it into a ring of smaller
 * missiles. Touching a non-ignored collider that has a Burning component sets dead, LateUpdate
 * destroys the object, and OnDestroy spawns the fragments, passing on the host and every ignored
 * collider. OnDestroy runs on any destruction, not only after dead is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExplodeOnDeathBehavior : MonoBehaviour {

	public int numberOfMissiles;
	public float duration;
	public float speed;
	public int damage;
	public int burnTicks;
	public int bonusDamage;
	public string prefabName;
	public List<Collider> ignoreByObject = new List<Collider>();
	bool dead;

	void LateUpdate()
	{
		if (dead)
			Destroy (this.gameObject);
	}

	void OnTriggerEnter(Collider other) {
		// Unity still sends trigger messages to disabled components, so this check keeps the burst
		// from arming until the component is enabled.
		if (!this.enabled)
			return;
		if (!dead && !ignoreByObject.Contains (other)) {
			Burning burning = other.GetComponent<Burning>();
			if (burning != null) {
				dead = true;
			}
		}
	}

	void OnDestroy(){
		for (int i = -1 * numberOfMissiles; i < numberOfMissiles; i++) {
			// Fragment i points at angle (i/n)π − π/2 with x = sin and y = cos, giving 2n evenly
			// spaced directions; for n = 2, i = −2..1 gives (1,0), (0,−1), (−1,0), (0,1).
			Vector2 direction = new Vector2 (Mathf.Sin((float)i/ numberOfMissiles * Mathf.PI - Mathf.PI / 2), Mathf.Cos((float)i / numberOfMissiles * Mathf.PI - Mathf.PI / 2));
			GameObject missile = Instantiate (Resources.Load(prefabName, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
			missile.GetComponent<LinearMotionController> ().velocity = direction * speed;
			missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
			missile.GetComponent<DamageOnHitBehavior> ().damage = damage;
			missile.GetComponent<IgniteOnHitBehavior> ().ticks = burnTicks;
			missile.GetComponent<IgniteOnHitBehavior> ().bonusDamage = bonusDamage;
			missile.GetComponent<MissileHost>().host = GetComponent<MissileHost>().host;
			foreach (Collider other in ignoreByObject) {
				missile.GetComponent<DamageOnHitBehavior> ().ignoreByObject.Add (other);
				missile.GetComponent<IgniteOnHitBehavior> ().ignoreByObject.Add (other);
			}
		}
	}
}
