/*
 * Each frame gives the object the main camera's forward and up directions.
 */
using UnityEngine;
 
public class CameraFacingBillboard : MonoBehaviour
{
	void Update()
	{
		transform.LookAt( transform.position + Camera.main.transform.rotation * Vector3.forward,
		                 Camera.main.transform.rotation * Vector3.up );
	}
}
