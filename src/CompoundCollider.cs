/*
 * Treats several colliders as one body against each tracker's parent collider. Each frame a
 * tracker is flagged if it lists any of the colliders. For enabled, active parents and colliders,
 * physics collisions between every collider and that parent are then ignored while the tracker is
 * flagged and restored otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompoundCollider : MonoBehaviour {

	public List<Collider> colliders;
	public List<TouchingObjectsTracker> trackers;
	
	Dictionary<TouchingObjectsTracker, bool> collisionFlags = new Dictionary<TouchingObjectsTracker, bool>();
	
	void Start () {
	
	}
	
	void Update () {
		foreach (TouchingObjectsTracker tracker in trackers) {
			collisionFlags[tracker] = false;
		}
		
		foreach (Collider collider in colliders) {
			foreach (TouchingObjectsTracker tracker in trackers) {
				if (tracker.colliders.Contains(collider)) {
					collisionFlags[tracker] = true;
				}
			}
		}
		
		foreach (TouchingObjectsTracker tracker in trackers) {
			 if (tracker.transform.parent.collider.enabled && tracker.transform.parent.gameObject.activeInHierarchy) {
				foreach (Collider collider in colliders) {
					if (collider.enabled && collider.gameObject.activeInHierarchy) {
					Physics.IgnoreCollision(collider, tracker.transform.parent.collider, collisionFlags[tracker]);
					}
				}
			}
		}
	}
}
