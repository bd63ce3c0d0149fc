/*
 * Fires a straight missile that deals hit damage and carries ticks and bonusDamage for
 * IgniteOnHitBehavior, owned by the caster's player number. Fire(Direction) maps the compass
 * direction to a unit vector and calls Fire(Vector2), which spawns and configures the clone and
 * starts the cooldown; afterwards Fire(Direction) also calls base.Fire.
 */
using UnityEngine;

public class BurningSimpleMissile : Attack {
	public string prefabName;
	public float speed; 
	public float duration;
	public int damage;
	public int ticks;
	public int bonusDamage;
	
	public override void Fire(Direction direction, Vector3 position){
		// Diagonals use ONE_OVER_ROOT_TWO on both axes so missile speed matches in all eight
		// directions; a value outside these cases spawns nothing.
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
		// With speed 12 and direction (0,1) the clone moves at (0,12); both hit components get the
		// caster's collider in their ignore lists.
		GameObject clone = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		clone.GetComponent<LinearMotionController>().velocity = direction* speed;
		clone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		clone.GetComponent<DamageOnHitBehavior>().damage = damage;
		clone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		clone.GetComponent<IgniteOnHitBehavior>().ticks = ticks;
		clone.GetComponent<IgniteOnHitBehavior>().bonusDamage = bonusDamage;
		clone.GetComponent<IgniteOnHitBehavior>().ignoreByObject.Add(this.collider);
		clone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;
		GoOnCooldown();
	}
}
