/*
 * Turns an eight-way direction or a free vector into one configured projectile, plus a visual
 * effect loaded by name. The Direction overload converts to a unit vector, fires through the
 * Vector2 overload, then calls the base Direction overload. The Vector2 overload spawns the
 * missile, copies speed, lifetime, damage and percentDamage into its components, makes both hit
 * behaviors skip the firer's own collider, tags it with the firer's player number and starts the
 * cooldown.
 */
using UnityEngine;

public class ExecuteSimpleMissile : Attack {

	public string prefabName;
	public float speed;
	public float duration;
	public int damage;
	public float percentDamage;
	public string VFXName;

	/// <summary>
	/// Maps each of the eight directions to a unit vector; diagonals use ONE_OVER_ROOT_TWO on both
	/// axes so their speed matches straight shots.
	/// </summary>
	public override void Fire (Direction direction, Vector3 position) {
		// A direction outside these eight cases spawns nothing, but base.Fire below still runs.
		switch (direction) {
			case Direction.N:
				Fire (new Vector2 (0, 1), position);
				break;
			case Direction.E:
				Fire (new Vector2 (1, 0), position);
				break;
			case Direction.S:
				Fire (new Vector2 (0, -1), position);
				break;
			case Direction.W:
				Fire (new Vector2 (-1, 0), position);
				break;
			case Direction.NE:
				Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO), position);
				break;
			case Direction.SE:
				Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO * -1), position);
				break;
			case Direction.NW:
				Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO), position);
				break;
			case Direction.SW:
				Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO * -1), position);
				break;
		}
		base.Fire (direction, position);
	}
	public override void Fire (Vector2 direction, Vector3 position) {

		// The effect spawns at the world origin, not at the firing position.
		Instantiate (Resources.Load (VFXName), Vector3.zero, Quaternion.identity);
		GameObject missile = Instantiate (Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		// Velocity is the unit direction scaled by speed, so NE at speed 10 gives about (7.07,
		// 7.07).
		missile.GetComponent<LinearMotionController> ().velocity = direction * speed;
		missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		missile.GetComponent<DamageOnHitBehavior> ().damage = damage;
		missile.GetComponent<DamageOnHitBehavior> ().ignoreByObject.Add (collider);
		missile.GetComponent<ExecuteDamageOnHitBehavior> ().ignoreByObject.Add (collider);
		missile.GetComponent<ExecuteDamageOnHitBehavior> ().percentDamage = percentDamage;
		missile.GetComponent<MissileHost> ().host = GetComponent<PlayerName>().number;
		GoOnCooldown ();
	}
}
