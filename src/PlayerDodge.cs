/*
 * Runs a timed dodge. Pressing Dodge with no cooldown left disables PlayerController, enables
 * PlayerDrift seeded with the current velocity, hides the model and starts the dodge particles.
 * The dodge ends when dodgeTime runs out or Dodge is released. Control is then restored and the
 * drift velocity is handed back through PlayerController.Velocity. The cooldown starts with the
 * dodge, so it also counts down through the dodge itself.
 */
using UnityEngine;

public class PlayerDodge : MonoBehaviour {
	[SerializeField] private GameObject playerModel;

	[SerializeField] private float dodgeTime;
	[SerializeField] private float dodgeCoolDown;

	public ParticleSystem dodgeParticles;
	public ParticleSystem onlineParticles;

	private bool _dodging;
	public bool Dodging {
		get {
			return _dodging;
		}
	}
	private float remainingDodgeCoolDown;
	private float remainingDodgeTime;


	public string playerNumber = "Player 1 ";

	private Color color;
	
	private PlayerController movement;
	private PlayerDrift drift;

	// Use this for initialization
	void Start () {
		color = playerModel.GetComponent<SkinnedMeshRenderer> ().material.color;
		drift = GetComponent<PlayerDrift> ();
		movement = GetComponent<PlayerController> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Emits only while the cooldown is zero, that is, while a dodge can start.
		this.onlineParticles.enableEmission = this.remainingDodgeCoolDown <= 0;
		if (this._dodging) {
			playerModel.GetComponent<SkinnedMeshRenderer> ().material.color = color * new Color(0.2f, 0.2f, 0.2f, 0.1f);


			this.remainingDodgeTime -= Time.deltaTime;
			if (this.remainingDodgeTime <= 0 || InputSystem.GetButtonUp(playerNumber + "Dodge")) {
				this.remainingDodgeTime = 0;
				this._dodging = false;
				drift.enabled = false;
				movement.enabled = true;
				playerModel.GetComponent<SkinnedMeshRenderer>().enabled = true;
				this.dodgeParticles.enableEmission = false;
				movement.Velocity = drift.Drift;
			}
		} else{
			playerModel.GetComponent<SkinnedMeshRenderer>().material.color = this.color;
		}

		if (this.remainingDodgeCoolDown <= 0) {
			if(InputSystem.GetButtonDown(playerNumber + "Dodge")){
				this._dodging = true;
				this.remainingDodgeCoolDown = this.dodgeCoolDown;
				this.remainingDodgeTime = this.dodgeTime;
				drift.enabled = true;
				movement.enabled = false;
				playerModel.GetComponent<SkinnedMeshRenderer>().enabled = false;

				this.dodgeParticles.enableEmission = true;
				// On the ground the vertical part is dropped, so the drift starts level.
				if (movement.Grounded) {
					drift.Drift = new Vector3 (movement.Velocity.x, 0, 0);
				} else {
					drift.Drift = new Vector3 (movement.Velocity.x, movement.Velocity.y, 0);
				}
			}
		} else {
			// Counting starts the frame after a dodge begins and stops at zero. The field starts
			// at zero, so the first dodge is available at once.
			this.remainingDodgeCoolDown -= Time.deltaTime;
			if (this.remainingDodgeCoolDown < 0) {
				this.remainingDodgeCoolDown = 0;
			}
		}
	}
}
