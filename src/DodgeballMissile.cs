/*
 * Throws a dodgeball: Fire(Direction) maps the compass direction to a unit vector for
 * Fire(Vector2), which spawns the ball, sets its speed, damage, owner and the caster's color, and
 * makes it ignore the caster. No death timer or cooldown is set here.
 */
using UnityEngine;

public class DodgeballMissile : Attack {
	public string prefabName;
	public float speed; 

	public override void Fire(Direction direction, Vector3 position){
		// Diagonals scale both axes by ONE_OVER_ROOT_TWO so the ball keeps the same speed in all
		// eight directions.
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
		// Damage is fixed at 1000 rather than read from a field; DodgeballBehavior switches this
		// damage off once the ball becomes a pickup.
		clone.GetComponent<DamageOnHitBehavior>().damage = 1000;
		clone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
		// Both lists get the caster's collider, so the ball neither damages the thrower nor
		// becomes a pickup from touching the thrower.
		clone.GetComponent<DodgeballBehavior>().ignoreByObject.Add(this.collider);
		clone.GetComponent<MissileHost>().host = GetComponent<PlayerName>().number;
		clone.renderer.material.color = this.renderer.material.color;

		base.Fire (direction, position);
	}
}
