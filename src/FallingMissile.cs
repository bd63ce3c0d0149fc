/*
 * Fires a projectile driven by a LinearMotionAccel component, set up with speed, lifetime, damage,
 * the firer's collider to ignore and the firer's player number. The Direction overload converts to
 * a unit vector and delegates to the Vector2 overload, which spawns and configures the missile,
 * calls the base Vector2 overload, then starts the cooldown. Afterwards the Direction overload
 * also calls the base Direction overload, so a directional shot runs both base overloads.
 */
using UnityEngine;

public class FallingMissile : Attack {

	public string prefabName;
	public float speed;
	public float duration;
	public int damage;
	
	/// <summary>
	/// Diagonals use ONE_OVER_ROOT_TWO on both axes to keep a unit length, so every direction flies at
	/// the same speed.
	/// </summary>
	public override void Fire (Direction direction, Vector3 position) {
		// Directions outside the eight cases skip the shot but still reach base.Fire.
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
		GameObject missile = Instantiate (Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		missile.GetComponent<LinearMotionAccel> ().velocity = direction* speed;
		missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		missile.GetComponent<DamageOnHitBehavior> ().damage = damage;
		missile.GetComponent<DamageOnHitBehavior> ().ignoreByObject.Add (collider);
		missile.GetComponent<MissileHost> ().host = GetComponent<PlayerName>().number;
		base.Fire (direction, position);
		GoOnCooldown ();
	}
}
