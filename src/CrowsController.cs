using UnityEngine;

public class CrowsController : MonoBehaviour {

	public Transform billboard;
	public LinearMotionController controller;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rotation is the velocity angle plus 180: velocity (1, 1) gives 225 degrees.
		billboard.eulerAngles = new Vector3(0, 0, 180 + Mathf.Atan2(controller.velocity.y, controller.velocity.x) * Mathf.Rad2Deg);
		// Moving right turns the billboard near 180 degrees, so y is flipped to turn it back.
		if (controller.velocity.x > 0) {
			billboard.localScale = new Vector3(1, -1, 1);
		} else {
			billboard.localScale = new Vector3(1, 1, 1);
		}
	
	}
}
