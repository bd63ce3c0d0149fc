using UnityEngine;

/// <summary>
/// A MonoBehaviour class, not an interface. BaseAttack keeps lists of these keyed by string.
/// </summary>
public class IBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
