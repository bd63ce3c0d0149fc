/*
 * At Start, adds this transform to the trackables list of every SmashCamera found on an active
 * Camera, skipping any list that already holds it.
 */
using UnityEngine;
public class CameraTrackable : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Camera[] cameras = GameObject.FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(Camera camera in cameras){
			SmashCamera cam = camera.GetComponent<SmashCamera>();
			if(cam!= null){
				if(cam.trackables.Contains(transform))
					continue;
				else
				cam.trackables.Add (transform);
			}
		}
	}
}
