/*
 * Missile attack that gets stronger as it hits players from different compass directions.
 * Fire(Direction) maps the direction to a unit vector and passes the direction itself on to the
 * three-argument Fire, which tags the missile's CompassShotBehavior with it and with this attack
 * as host. When that missile hits a player, AddDirection records the direction and places arrow
 * markers; after four distinct directions the multiplier stacks rises by one and collection
 * restarts.
 */
using UnityEngine;
using System.Collections.Generic;
public class CompassShot : Attack {
	public string prefabName;
	public float speed; 
	public float duration;
	public int damage;

	public string arrowName;
	public string explosionName;

	private int stacks = 1;
	private List<Direction> directions = new List<Direction>();
	

	public override void Fire(Direction direction, Vector3 position){
		// The compass direction travels with the vector so the missile can report it back on a
		// hit; a value outside these eight cases fires nothing.
		switch (direction) {
		case Direction.N:
			Fire (new Vector2 (0,1), position, direction);
			break;
		case Direction.E:
			Fire (new Vector2 (1,0), position, direction);
			break;
		case Direction.S:
			Fire (new Vector2 (0,-1), position, direction);
			break;
		case Direction.W:
			Fire (new Vector2 (-1,0), position, direction);
			break;
		case Direction.NE:
			Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO), position, direction);
			break;
		case Direction.SE:
			Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO * -1), position, direction);
			break;
		case Direction.NW:
			Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO), position, direction);
			break;
		case Direction.SW:
			Fire (new Vector2 (Constants.ONE_OVER_ROOT_TWO* -1, Constants.ONE_OVER_ROOT_TWO* -1), position, direction);
			break;
		}
		
		
	}
	
	
	public void Fire(Vector2 direction, Vector3 position, Direction compassDirection){
		GameObject clone = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		clone.GetComponent<LinearMotionController>().velocity = direction* speed;
		clone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		clone.GetComponent<DeathOverTimeController>().enabled=true;
		// Damage scales with stacks: base damage 10 with stacks 3 gives 30.
		clone.GetComponent<DamageOnHitBehavior>().damage = damage * stacks;
		clone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		clone.GetComponent<CompassShotBehavior>().ignoreByObject.Add(this.collider);
		// host links the missile back to this attack so a hit can call AddDirection on it.
		clone.GetComponent<CompassShotBehavior> ().host = this;
		clone.GetComponent<CompassShotBehavior> ().direction = compassDirection;
		clone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;

		base.Fire (direction, position);

		GoOnCooldown();
	}

	public void AddDirection(Direction which){
		// The Contains check keeps the list free of duplicates, so Count reaches 4 only from four
		// different directions, diagonals included.
		if (!directions.Contains (which))
					directions.Add (which);

		// On each call an arrow is created for every cardinal direction held so far, one unit from
		// the player toward it and parented so it moves with the player.
		if (directions.Contains (Direction.N)) {
			GameObject arrowClone = Instantiate (Resources.Load (arrowName), transform.position + Vector3.up, Quaternion.identity) as GameObject;
			arrowClone.transform.parent = this.transform;
		}

		if (directions.Contains (Direction.S)) {
			GameObject arrowClone = Instantiate (Resources.Load (arrowName), transform.position + Vector3.down, Quaternion.identity) as GameObject;
			arrowClone.transform.parent = this.transform;
		}

		if (directions.Contains (Direction.E)) {
			GameObject arrowClone = Instantiate (Resources.Load (arrowName), transform.position + Vector3.right, Quaternion.identity) as GameObject;
			arrowClone.transform.parent = this.transform;
		}

		if (directions.Contains (Direction.W)) {
			GameObject arrowClone = Instantiate (Resources.Load (arrowName), transform.position + Vector3.left, Quaternion.identity) as GameObject;
			arrowClone.transform.parent = this.transform;
		}

		// After four directions, stacks rises (1 to 2 doubles later damage), an explosion effect
		// is spawned and the list is emptied so collection starts again.
		if(directions.Count == 4){
			stacks++;
			Instantiate(Resources.Load (explosionName), transform.position, Quaternion.identity);
			directions.Clear();
		}
	}
}
