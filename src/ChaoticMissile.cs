/*
 * Fires missiles in timed waves: Fire stores direction and position, spawns an origin marker and
 * starts the wave timer, and Update launches missileNumber missiles with random-motion settings
 * every timeBetweenWaves seconds until missileWaves waves are out. Every wave uses the stored
 * position, so the barrage comes from where Fire was called, not from where the caster is later.
 */
using UnityEngine;

public class ChaoticMissile : Attack {
	public string prefabName;
	public string originPointPrefabName;
	public float speed; 
	public float duration;
	public int damage;
	public float changeFrequency;
	public float changePower;
	
	public int missileNumber;
	public int missileWaves;
	public float timeBetweenWaves;
	public float spawnpointTime; 
	bool firing = false;
	Vector3 firePosition;
	Vector3 fireDirection;
	float timer;
	int remainingWaves;

	protected override void Update(){
		base.Update();

		if (firing) {
			timer += Time.deltaTime;
			// The first wave comes one interval after Fire: with timeBetweenWaves 0.5 and 3 waves
			// they go out at 0.5, 1.0 and 1.5 seconds. remainingWaves is checked after the
			// decrement, so a count of 0 still fires one wave.
			if(timer >= timeBetweenWaves){
				FireWave(fireDirection, firePosition);
				timer -= timeBetweenWaves;
				remainingWaves--;
				if(remainingWaves <= 0){
					firing = false;
					timer = 0;
				}
			}
		}
	}

	public override void Fire (Vector2 direction, Vector3 position){
		firing = true;
		// Calling Fire again while waves are pending resets the count and replaces the stored
		// direction and position.
		remainingWaves = missileWaves;
		timer  = 0;
		fireDirection = direction;
		firePosition = position;
		GameObject cloneSpawnpoint = Instantiate(Resources.Load(originPointPrefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
		cloneSpawnpoint.GetComponent<DeathOverTimeController>().timeRemaining = spawnpointTime;
		cloneSpawnpoint.GetComponent<DeathOverTimeController>().enabled=true;


		GoOnCooldown ();
	}

	void FireWave(Vector2 direction, Vector3 position){
		for(int i=0; i < missileNumber; i++){
			// All missiles in a wave start at the same point with the same velocity; they differ
			// only through their RandomMotionController settings.
			GameObject clone = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;
			clone.GetComponent<LinearMotionController>().velocity = direction* speed;
			clone.GetComponent<DeathOverTimeController>().timeRemaining = duration;
			clone.GetComponent<DeathOverTimeController>().enabled=true;
			clone.GetComponent<DamageOnHitBehavior>().damage = damage;
			clone.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(this.collider);
			clone.GetComponent<RandomMotionController>().power = changePower;
			clone.GetComponent<RandomMotionController>().frequency = changeFrequency;
			clone.GetComponent<MissileHost> ().host = GetComponent<PlayerName> ().number;
		}
		GoOnCooldown();
	}
}
