using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on a child of an object with a collider and keeps the colliders touching it right now, for
/// CompoundCollider.
/// </summary>
public class TouchingObjectsTracker : MonoBehaviour {

	public List<Collider> colliders;

	void OnTriggerEnter(Collider other) {
		colliders.Add(other);
	}

	void OnTriggerExit(Collider other) {
		colliders.Remove(other);
	}
}
