using UnityEngine;

public class LinearMotionController : MonoBehaviour 
{
	public Vector3 velocity;
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Translate moves in local space by default; scaling by deltaTime keeps speed independent
		// of frame rate.
		transform.Translate(velocity * Time.deltaTime);
	}
}
