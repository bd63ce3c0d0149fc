using UnityEngine;

/// <summary>
/// Used to prevent players jumping into the 3rd dimension
/// </summary>
public class LockToZ : MonoBehaviour 
{
	public float z;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reapplied every frame because other movement can shift z between frames.
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}
}
