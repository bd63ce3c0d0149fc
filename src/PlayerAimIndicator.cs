using UnityEngine;

public class PlayerAimIndicator : MonoBehaviour {
	string playerNumber;
	public GameObject indicator;
	// Use this for initialization
	void Start () {
		playerNumber = GetComponent<PlayerController>().playerNumber;
	}
	
	// Update is called once per frame
	void Update () {
		// The indicator faces a point beside the player with world forward as up. Stick (x, y)
		// maps to (y, -x), a quarter turn.
		indicator.transform.LookAt(transform.position + new Vector3(InputSystem.GetVector(playerNumber + "Aim").y, -1 * InputSystem.GetVector(playerNumber + "Aim").x, 0), Vector3.forward);
	}
}
