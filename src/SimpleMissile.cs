/*
 * Fires a missile prefab loaded from Resources by prefabName. The Direction overload turns a
 * compass direction into a vector and passes it to the vector overload. That overload spawns the
 * missile, sets its velocity, lifetime, damage, ignored collider and host, then puts the attack on
 * cooldown.
 */
using UnityEngine;

public class SimpleMissile : Attack {
	public string prefabName;
	public float speed;
	public float duration;
	public int damage;
	
	/// <summary>
	/// Diagonals use Constants.ONE_OVER_ROOT_TWO for both components. Any direction without a case
	/// fires nothing through the vector overload.
	/// </summary>
	public override void Fire (Direction direction, Vector3 position){
		switch(direction){
		case Direction.N:
			Fire(new Vector2(0, 1), position);
			break;
		case Direction.E:
			Fire(new Vector2(1, 0), position);
			break;
		case Direction.S:
			Fire(new Vector2(0, -1), position);
			break;
		case Direction.W:
			Fire(new Vector2(-1, 0), position);
			break;
		case Direction.NE:
			Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO), position);
			break;
		case Direction.SE:
			Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO * -1), position);
			break;
		case Direction.NW:
			Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO), position);
			break;
		case Direction.SW:
			Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO * -1), position);
			break;
		}
		// Runs after the vector overload, so a handled direction reaches both base Fire overloads.
		base.Fire (direction, position);
	}

	public override void Fire (Vector2 direction, Vector3 position){
		GameObject missile = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		
		missile.GetComponent<LinearMotionController>().velocity = direction * speed;
		
		missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		missile.GetComponent<DamageOnHitBehavior>().damage = damage;
		missile.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(collider);
		// Requires a PlayerName on the firing object; its number marks the missile's host.
		missile.GetComponent<MissileHost>().host = GetComponent<PlayerName>().number;
		
		base.Fire(direction, position);
		// The cooldown starts here, so calling this overload directly also triggers it.
		GoOnCooldown();
	}
}
