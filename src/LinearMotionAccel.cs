using UnityEngine;

public class LinearMotionAccel : MonoBehaviour 
{
	public Vector3 velocity;
	
	// Use this for initialization
	void Start () 
	{
		// One-time force at start, scaled by the frame time of the first frame.
		rigidbody.AddForce(velocity * Time.deltaTime * 1500);
		
		//Add an initial downward force
		rigidbody.AddForce(new Vector2(0, -1) * Time.deltaTime * 3000);
	}
	
	void FixedUpdate()
	{
		// A steady downward push is added on every physics step.
		rigidbody.AddForce(new Vector2(0, -1) * Time.deltaTime * 1200);
	}

}
