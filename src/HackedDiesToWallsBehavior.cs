/*
 * Destroys its own object when its trigger touches anything on layer 8, 9 or 10.
 */
using UnityEngine;

public class HackedDiesToWallsBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == 8 
		|| other.gameObject.layer == 9 
		|| other.gameObject.layer == 10)
			Destroy(this.gameObject);
	}
}
