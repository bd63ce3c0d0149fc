/*
 * Dash attack that leaves a damaging effect object where the caster stands, moves the caster's
 * CharacterController a fixed distance in the chosen direction, then leaves a second effect where
 * the move actually ended. Fire(Direction) turns a compass direction into a unit vector and hands
 * it to Fire(Vector2), which spawns, moves and starts the cooldown.
 */
using UnityEngine;

public class Blink  : Attack{
	public float distance;
	public string enterName;
	public string exitName;
	public int damageOnLeave;
	public int damageOnEnter;
	public float duration;

	public override void Fire(Direction direction, Vector3 position){
		// Diagonals use ONE_OVER_ROOT_TWO on both axes, so every vector has length 1 and the dash
		// covers the same distance in all eight directions; a value outside these cases skips the
		// dash.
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
		

		// Spawned at transform.position rather than the position argument, so it marks where the
		// caster stood before moving; it ignores the caster's collider and credits kills to the
		// caster's player number.
		GameObject enterClone = Instantiate(Resources.Load(enterName, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
		enterClone.GetComponent<DamageOnHitBehavior>().damage = damageOnLeave;
		enterClone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		enterClone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		enterClone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;




		int originalLayer = this.gameObject.layer;
		// Layer 13 is set only around the Move call and restored straight after. Move stops at
		// obstacles, so with distance 5 toward NE the caster tries to move by (3.54, 3.54, 0) but
		// may end short, and the exit effect appears wherever it stopped.
		this.gameObject.layer = 13;
		GetComponent<CharacterController>().Move(new Vector3(direction.x * distance, direction.y * distance, 0));
		this.gameObject.layer = originalLayer;

		GameObject exitClone = Instantiate(Resources.Load(exitName, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
		exitClone.GetComponent<DamageOnHitBehavior>().damage = damageOnEnter;
		exitClone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		exitClone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		exitClone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;



		base.Fire (direction, position);
		GoOnCooldown ();
	}
}
