/*
 * At Start, destroys its own object with probability percent / 100. Random.Range(0, 100) returns 0
 * to 99, so 90 removes 90 in 100 spawns, and 100 or more removes every one.
 */
using UnityEngine;

public class PercentDiesOnSpawn : MonoBehaviour {

	// Use this for initialization

    public float percent = 90f;
    
    void Start () {
        if (Random.Range(0, 100) < percent)
        {
            Destroy(gameObject);
        }
	}
}
