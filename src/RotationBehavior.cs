using UnityEngine;

public class RotationBehavior : MonoBehaviour {

    public float rotation;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates about the world up axis at rotation degrees per second, whatever the object's
        // own tilt.
        transform.Rotate(Vector3.up, Time.deltaTime * rotation, Space.World);
	}
}
