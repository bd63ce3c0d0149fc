/*
 * Activates exactly one of two camera objects according to GameSettings.experimentalFeature2, once
 * at Start.
 */
using UnityEngine;

public class CameraToggle : MonoBehaviour {
	public GameObject orthoCamera;
	public GameObject smashCamera;
	// Use this for initialization
	void Start () {
		orthoCamera.SetActive(!GameSettings.experimentalFeature2);
		smashCamera.SetActive(GameSettings.experimentalFeature2);
	}
}
