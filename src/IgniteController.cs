using UnityEngine;

public class IgniteController : MonoBehaviour {

	public Transform decouple;
	
	// Use this for initialization
	void Start () {
		// Detached so it no longer follows this object's transform.
		decouple.parent = null;
		// Starts facing along the velocity.
		decouple.LookAt(this.transform.position + GetComponent<LinearMotionController>().velocity);
	}
	
	// Update is called once per frame
	void Update () {
		decouple.LookAt(this.transform);
	}
	
	/// <summary>
	/// Not a child any more, so it is destroyed here along with this object.
	/// </summary>
	void OnDestroy () {
		Destroy(decouple.gameObject);
	}
}
