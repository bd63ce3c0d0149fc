/*
 * Spawns one barrier prefab, loaded from Resources by name, offset from the given position: the
 * vertical prefab for north or south and the horizontal one for east or west. Any barrier this
 * component spawned earlier is removed first, and then the cooldown starts.
 */
using UnityEngine;

public class Barrier : Attack {
	public string horizontalName;
	public string verticalName;
	public float horizontalDistance;
	public float upwardDistance;
	public float downwardDistance;

	private GameObject barrierHolder; 

	public override void Fire (Direction direction, Vector3 position){
		
		// Only one barrier per component exists at a time, so the previous one is destroyed before
		// the new one is spawned.
		if(barrierHolder != null)Destroy(barrierHolder.gameObject);


		switch(direction) {
		case Direction.N:
			barrierHolder = (GameObject.Instantiate(Resources.Load(verticalName), position + new Vector3(0,upwardDistance,0), Quaternion.identity) as GameObject);
			break;
		case Direction.S:
			barrierHolder = (GameObject.Instantiate(Resources.Load(verticalName), position + new Vector3(0, -1 * downwardDistance, 0), Quaternion.identity) as GameObject);
			break;
		case Direction.E:
			barrierHolder = (GameObject.Instantiate(Resources.Load(horizontalName), position + new Vector3(horizontalDistance, 0, 0), Quaternion.identity) as GameObject);
			break;
		case Direction.W:
			barrierHolder = (GameObject.Instantiate(Resources.Load(horizontalName), position + new Vector3(-1 * horizontalDistance, 0, 0), Quaternion.identity)as GameObject);
			break;
		default:
			// Any other direction spawns the horizontal prefab at the world origin and ignores
			// position.
			barrierHolder = (GameObject.Instantiate(Resources.Load(horizontalName), new Vector3(0,0,0), Quaternion.identity) as GameObject);
			break;

		}



		barrierHolder.name = "Cube";
		Debug.LogWarning("You're still renaming barriers by hand so they block bullets. Don't.");
		GoOnCooldown ();
		
	}	
}
