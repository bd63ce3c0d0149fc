/*
 * Frames all active trackables from LateUpdate. It centres on their mean position, backs off along
 * z until the farthest fits a share of the field of view, and clamps z and the centre to set
 * limits. With none active the camera stays put.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmashCamera : MonoBehaviour {

	public List<Transform> trackables;

	public float percentFOV;

	public float maxZoomIn;
	public float maxZoomOut;

	public float maxXZoomed;
	public float maxYZoomed;

	public float maxXFar;
	public float maxYFar;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {

		// Half of percentFOV percent of the vertical field of view, e.g. 60° at 80 gives 24°.
		float FOV = camera.fieldOfView * percentFOV/200;

		Vector3 middle = Vector3.zero;

		int count = 0;

		foreach (Transform trackable in trackables) {
			if(trackable.gameObject.activeInHierarchy){
				middle += trackable.position;
				count++;
			}
		}
		float biggestDistToMiddle = 0;

		if (count > 0) {
			middle /= count;
			
			foreach (Transform trackable in trackables) {
				if(trackable.gameObject.activeInHierarchy){
					if(Vector3.Distance(trackable.position, middle) > biggestDistToMiddle){
						biggestDistToMiddle = Vector3.Distance(trackable.position, middle);
					}
				}
			}

			// Distance that fits the largest radius in that half angle: radius 10 at 24° gives
			// about -22.5.
			float zoomOut = -1 * biggestDistToMiddle/Mathf.Tan(FOV * Mathf.Deg2Rad);
			zoomOut = Mathf.Clamp(zoomOut, maxZoomOut, maxZoomIn);

			float zoomPercent = (zoomOut - maxZoomIn) / (maxZoomOut - maxZoomIn);
			float xMax = Mathf.Lerp(maxXZoomed, maxXFar, zoomPercent);
			float yMax = Mathf.Lerp(maxYZoomed, maxYFar, zoomPercent);

			float xClamp = Mathf.Clamp(middle.x, -xMax, xMax);
			float yClamp = Mathf.Clamp(middle.y, -yMax, yMax);

			transform.position = new Vector3(xClamp, yClamp, zoomOut);
		}
	}
}
