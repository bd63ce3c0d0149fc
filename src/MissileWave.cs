/*
 * Fires a ring of missiles around a position and ignores the aim direction that both public
 * overloads receive. Each missile is spawned from a prefab loaded by name and given this attack's
 * speed, lifetime, damage and owner.
 */
using UnityEngine;

public class MissileWave : SimpleMissile {
	public int numberOfMissiles;
	public override void Fire(Direction direction, Vector3 position)
	{
		Fire(position);
	}
	
	public override void Fire(Vector2 direction, Vector3 position)
	{
		Fire(position);
	}
	
	
	void Fire(Vector3 position)
	{
		GameObject prefab = (Resources.Load(prefabName, typeof(GameObject)) as GameObject);
		for(int i = -1 * numberOfMissiles; i < numberOfMissiles; i++)
		{
			// The angle steps by pi/numberOfMissiles across 2*numberOfMissiles shots, so with 2
			// the directions are (1,0), (0,-1), (-1,0) and (0,1); with 0 the loop never runs.
			Vector2 direction = new Vector2(Mathf.Sin(((float)i/numberOfMissiles * Mathf.PI - Mathf.PI / 2.0f)), Mathf.Cos(((float)i/numberOfMissiles * Mathf.PI - Mathf.PI / 2.0f)));
			GameObject obj = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		
			obj.GetComponent<LinearMotionController>().velocity = direction * speed;
			obj.GetComponent<DeathOverTimeController>().timeRemaining = duration;
		
			obj.GetComponent<DamageOnHitBehavior>().damage = damage;
			obj.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(collider);
			obj.GetComponent<MissileHost>().host = GetComponent<PlayerName>().number;

		
			GoOnCooldown();
		}
	}

} //End of class - do not write beyond this line
