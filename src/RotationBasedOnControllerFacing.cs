using UnityEngine;

/// <summary>
/// Turns the object to face left or right to match the controller's Facing flag.
/// </summary>
public class RotationBasedOnControllerFacing : MonoBehaviour {

    [SerializeField]
    PlayerController controller;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // true gives a 270 degree yaw and false gives 90, so the two facings are opposite.
        if (controller.Facing)
        {
            transform.eulerAngles = new Vector3(0, 270, 0);
        }
        else
        {
            transform.eulerAngles = new Vector3(0, 90, 0);
        }
	}
}
