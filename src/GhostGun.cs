/*
 * Spawns copies of the Resources prefab named toInstantiate at this object's position: one in
 * Start, then one each time the timer passes a random interval between minTime and maxTime.
 */
using UnityEngine;
using System.Collections;

public class GhostGun : MonoBehaviour {

	public string toInstantiate;
	public float minTime, maxTime;
	float timer = 0;
	float targetTime;

	// Use this for initialization
	void Start () {
		StartCoroutine("ShootLoop");
		MonoBehaviour.Instantiate(Resources.Load(toInstantiate)as GameObject, this.transform.position, Quaternion.identity);
		targetTime = Random.Range(minTime, maxTime);
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer > targetTime) {
			// Subtracting keeps the overshoot, so a 0.1 s overrun shortens the next wait by 0.1 s.
			timer -= targetTime;
			MonoBehaviour.Instantiate(Resources.Load(toInstantiate)as GameObject, this.transform.position, Quaternion.identity);
			targetTime = Random.Range(minTime, maxTime);
		}
		
	}
	
	IEnumerable ShootLoop() {
		while (true) {
			MonoBehaviour.Instantiate(Resources.Load(toInstantiate)as GameObject, this.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(Random.Range(minTime, maxTime));
		}
	}
}
