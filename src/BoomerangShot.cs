/*
 * Throws a boomerang prefab and configures its straight-line motion, hit damage, turnaround delay,
 * catch-and-heal settings and owner. Fire(Direction) converts the compass direction to a unit
 * vector for Fire(Vector2), which spawns and sets up the clone and starts the cooldown.
 */
using UnityEngine;

public class BoomerangShot : Attack {
	public string prefabName;
	public float speed; 
	public float duration;
	public int damage;
	public int heal;
	public int maxHeal;
	public int minHeal;

	public override void Fire(Direction direction, Vector3 position){
		// Diagonals scale both axes by ONE_OVER_ROOT_TWO, so the throw speed is the same in all
		// eight directions; a value outside these cases throws nothing.
		switch (direction) {
		case Direction.N:
			Fire (new Vector2 (0,1), position);
			break;
		case Direction.E:
			Fire (new Vector2 (1,0), position);
			break;
		case Direction.S:
			Fire (new Vector2 (0,-1), position);
			break;
		case Direction.W:
			Fire (new Vector2 (-1,0), position);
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
			Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO* -1, Constants.ONE_OVER_ROOT_TWO* -1), position);
			break;
		}
		
		base.Fire (direction, position);
	}
	
	
	public override void Fire(Vector2 direction, Vector3 position){
		GameObject clone = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		clone.GetComponent<LinearMotionController>().velocity = direction* speed;
		clone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		clone.GetComponent<DamageOnHitBehavior>().damage = damage;
		clone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		// Both time and timeRemaining take duration, but the death timer is disabled here and
		// BoomerangBehavior enables it at the turnaround, so with duration 1 and speed 10 the
		// clone flies out about 10 units, turns, and lives at most 1 more second.
		clone.GetComponent<BoomerangBehavior>().time = duration;
		clone.GetComponent<DeathOverTimeController>().enabled = false;

		clone.GetComponent<HealOnCatchBehavior>().healPerDamageInstance = heal;
		clone.GetComponent<HealOnCatchBehavior>().maxHeal = maxHeal;
		clone.GetComponent<HealOnCatchBehavior>().minHeal = minHeal;
		clone.GetComponent<HealOnCatchBehavior>().ignoreByObject.Add(this.collider);
		// The thrower's collider is ignored for heal hits and is the one entry added here to the
		// catch list, which ties catching to the thrower.
		clone.GetComponent<HealOnCatchBehavior>().canBeCaughtBy.Add (this.collider);
		clone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;


		GoOnCooldown();
	}
}
