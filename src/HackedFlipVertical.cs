/*
 * Turns the object 180 degrees about its Y axis once at start.
 */
using UnityEngine;

public class HackedFlipVertical : MonoBehaviour {
	void Start () {
		transform.eulerAngles = transform.eulerAngles + new Vector3(0,180,0);
	}
}
