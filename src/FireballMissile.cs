/*
 * Fires a projectile that bursts into fragments when it meets a burning target. Only the Vector2
 * overload is overridden, so directional shots go through the base class. Each explosion field is
 * copied into the missile's ExplodeOnDeathBehavior, which later hands these values to every
 * fragment.
 */
using UnityEngine;

public class FireballMissile : Attack {

	public string prefabName;
	public float speed;
	public float duration;
	public int damage;
	public int explosionMissiles;
	public float explosionLifetime;
	public float explosionSpeed;
	public int explosionDamage;
	public int explosionBurnTicks;
	public int explosionBonusBurnDamage;
	public string explosionMissileName;

	public override void Fire (Vector2 direction, Vector3 position) {
		GameObject missile = Instantiate (Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		missile.GetComponent<LinearMotionController> ().velocity = direction * speed;
		missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		missile.GetComponent<DamageOnHitBehavior> ().damage = damage;
		missile.GetComponent<DamageOnHitBehavior> ().ignoreByObject.Add (collider);
		missile.GetComponent<ExplodeOnDeathBehavior> ().numberOfMissiles = explosionMissiles;
		missile.GetComponent<ExplodeOnDeathBehavior> ().duration = explosionLifetime;
		missile.GetComponent<ExplodeOnDeathBehavior> ().speed = explosionSpeed;
		missile.GetComponent<ExplodeOnDeathBehavior> ().damage = explosionDamage;
		missile.GetComponent<ExplodeOnDeathBehavior> ().burnTicks = explosionBurnTicks;
		missile.GetComponent<ExplodeOnDeathBehavior> ().bonusDamage = explosionBonusBurnDamage;
		missile.GetComponent<ExplodeOnDeathBehavior> ().prefabName = explosionMissileName;
		// The firer's collider is passed on to every fragment's hit behaviors, so neither the
		// fireball's burst trigger nor its fragments act on the shooter.
		missile.GetComponent<ExplodeOnDeathBehavior> ().ignoreByObject.Add (collider);
		// Enabling it lets its trigger check pass; while disabled, contact cannot start the burst.
		missile.GetComponent<ExplodeOnDeathBehavior> ().enabled = true;
		missile.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;
		GoOnCooldown ();
	}
}
