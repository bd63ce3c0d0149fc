/*
 * On each collision, mirrors the motion controller's velocity about the first contact normal,
 * flattened to the XY plane.
 */
using UnityEngine;

public class BounceOffWallsBehavior : MonoBehaviour {

	public LinearMotionController motion;
	void OnCollisionEnter (Collision other) {
		Debug.Log ("Bounce");
		ContactPoint contact = other.contacts[0];
		Vector3 normal = contact.normal;
		normal = new Vector3(normal.x, normal.y, 0);
		
		motion.velocity = Vector3.Reflect(motion.velocity, normal);
	}

}
