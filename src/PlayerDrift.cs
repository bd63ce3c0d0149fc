/*
 * Moves the player during a dodge. Each frame the Drift stick adds influence per second to the
 * drift velocity, which is capped in length and applied through the CharacterController.
 */
using UnityEngine;

public class PlayerDrift : MonoBehaviour {
	private string playerNumber;

	private Vector3 _drift;
	public Vector3 Drift {
		get {
			return _drift;
		}
		set {
			this._drift = value;
		}
	}

	public float influence;
	public float maxDriftVelocity = 10f;

	private CharacterController controller;
	
	// Use this for initialization
	void Start () {
		playerNumber = GetComponent<PlayerController>().playerNumber;
		controller = GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update () {
		this._drift += this.influence * Time.deltaTime * new Vector3 (InputSystem.GetVector (playerNumber + "Drift").x, InputSystem.GetVector (playerNumber + "Drift").y, 0);
		// A maxDriftVelocity of -1 turns the cap off; otherwise drift (8, 8), length about 11.3,
		// with cap 10 becomes about (7.07, 7.07).
		if(maxDriftVelocity != -1 && _drift.magnitude > maxDriftVelocity){
			_drift.Normalize();
			_drift *= maxDriftVelocity;
		}
		this.controller.Move (this._drift * Time.deltaTime);
	}
}
