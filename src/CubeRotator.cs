using UnityEngine;

public class CubeRotator : MonoBehaviour {
	/// <summary>
	/// Static, so every CubeRotator starts from the angle the last one reached, and a reloaded
	/// scene picks up where the old one left off.
	/// </summary>
	private static float rotation = 45;
	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3(45, rotation, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 15 degrees per second about the world up axis.
		transform.Rotate(Vector3.up, Time.deltaTime*15.0f, Space.World);
		rotation = transform.rotation.eulerAngles.y;
	}
}
