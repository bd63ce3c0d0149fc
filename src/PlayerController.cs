/*
 * Drives a player's CharacterController in the XY plane from input names built on playerNumber.
 * Update moves x velocity toward the Move stick's target at ground or air rates and applies capped
 * gravity. It then handles ground jumps, short hops and air jumps, clears grounded and calls Move.
 * OnControllerColliderHit, raised during that Move, sets grounded again and restores air jumps.
 * Velocity can be read and replaced from outside, and the aim properties map the Aim stick to
 * compass directions, falling back on facing when the stick is centred.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public float timeToMaxSpeed;
	public float timeToStop;
	public float airTimeToMaxSpeed;
	public float airTimeToStop;
	public float gravity;
	public float jumpStrength;
	public float airJumpStrength;
	public int airJumpCount;
	public float maxVelocity;
	public float terminalVelocity;
	public float specialFallVelocity;

	/// <summary>
	/// Prefix for InputSystem names such as "Move", "Aim" and "Jump"; the trailing space is part of
	/// each name.
	/// </summary>
	public string playerNumber = "Player 1 ";

	private bool _grounded;
	public bool Grounded {
		get {
			return _grounded;
		}
	}

	private bool specialFall;



	private int airJumpsRemaining;

	private Vector2 _velocity;
	public Vector2 Velocity {
		get {
			return _velocity;
		}
		set {
			this._velocity = value;
		}
	}

	private Vector2 lastStickPos;

	/// <summary>
	/// True is east. Only a non-zero Move x changes it.
	/// </summary>
	private bool _facing;
	public bool Facing {
		get {
			return _facing;
		}
	}

	public Vector2 Direction {
		get {
			return InputSystem.GetVector (playerNumber + "Aim");
		}
	}

	/// <summary>
	/// Atan2 gives -π to π. N covers [π/4, 3π/4), E [-π/4, π/4), S [-3π/4, -π/4), and W the rest.
	/// An exact diagonal falls on a lower bound, so aim (1, 1) gives N.
	/// </summary>
	public Direction OrthogonalDirection {
		get {
			if (InputSystem.GetVector (playerNumber + "Aim") == Vector2.zero) {
				if (this.Facing) {
					return global::Direction.E;
				} else {
					return global::Direction.W;
				}
			} else {
				float angle = Mathf.Atan2 (InputSystem.GetVector (playerNumber + "Aim").y, InputSystem.GetVector (playerNumber + "Aim").x);
				float eighthPi = Mathf.PI / 8;
				if (angle < 6 * eighthPi && angle >= 2 * eighthPi) {
					return global::Direction.N;
				} else if (angle < 2 * eighthPi && angle >= -2 * eighthPi) {
					return global::Direction.E;
				} else if (angle < -2 * eighthPi && angle >= -6 * eighthPi) {
					return global::Direction.S;
				} else {
					return global::Direction.W;
				}
			}
		}
	}

	/// <summary>
	/// Eight π/4 sectors centred on each direction, so aim (1, 1) gives NE; W takes both ends of
	/// the Atan2 range.
	/// </summary>
	public Direction EightDirection {
		get {
			if (InputSystem.GetVector (playerNumber + "Aim") == Vector2.zero) {
				if (this.Facing) {
					return global::Direction.E;
				} else {
					return global::Direction.W;
				}
			} else {
				float angle = Mathf.Atan2 (InputSystem.GetVector (playerNumber + "Aim").y, InputSystem.GetVector (playerNumber + "Aim").x);
				float eighthPi = Mathf.PI / 8;
				if (angle < 7 * eighthPi && angle >= 5 * eighthPi) {
					return global::Direction.NW;
				} else if (angle < 5 * eighthPi && angle >= 3 * eighthPi) {
					return global::Direction.N;
				} else if (angle < 3 * eighthPi && angle >= 1 * eighthPi) {
					return global::Direction.NE;
				} else if (angle < 1 * eighthPi && angle >= -1 * eighthPi) {
					return global::Direction.E;
				} else if (angle < -1 * eighthPi && angle >= -3 * eighthPi) {
					return global::Direction.SE;
				} else if (angle < -3 * eighthPi && angle >= -5 * eighthPi) {
					return global::Direction.S;
				} else if (angle < -5 * eighthPi && angle >= -7 * eighthPi) {
					return global::Direction.SW;
				} else {
					return global::Direction.W;
				}
			}
		}
	}

	// Use this for initialization
	void Start () {
		controller = GetComponent<CharacterController> ();
	}

	private CharacterController controller;
	// Update is called once per frame
	void Update () {
		float accelSet;
		float decelSet;

		if (!this._grounded) {
			decelSet = maxVelocity / airTimeToStop;
			accelSet = maxVelocity / airTimeToMaxSpeed;
		} else {
			decelSet = maxVelocity / timeToStop;
			accelSet = maxVelocity / timeToMaxSpeed;
		}


		float maxVelSet = InputSystem.GetVector (playerNumber + "Move").x * maxVelocity;
		
		float accelSign = 0;

		if (InputSystem.GetVector (playerNumber + "Move").x < 0) {
			accelSign = -1;
			_facing = false;
		} else if (InputSystem.GetVector (playerNumber + "Move").x > 0) {
			accelSign = 1;
			_facing = true;
		}




		float accelVel = accelSet * accelSign * Time.deltaTime;
		// Braking opposes the current x velocity; Mathf.Sign(0) is 1, so at rest this value is
		// negative.
		float decelVel = decelSet * -1 * Mathf.Sign (this._velocity.x) * Time.deltaTime;

		float velDiff = maxVelSet - this._velocity.x;

		
		// Braking comes first, capped so it neither passes the target nor crosses zero.
		// Acceleration toward the stick follows, capped at the target. E.g. braking 20/s,
		// acceleration 40/s, dt 0.02, x -3 and full right stick: -3 becomes -2.6, then -1.8.
		if (velDiff > 0) {
			if (decelVel > 0) {
				if (decelVel > velDiff) {
					decelVel = velDiff;
				}

				if (this._velocity.x < 0 && decelVel > this._velocity.x * -1) {
					decelVel = this._velocity.x*-1;
				}

				this._velocity.x += decelVel;

				velDiff = maxVelSet - this._velocity.x;
			}

			if (accelVel > 0) {
				if (accelVel > velDiff) {
					accelVel = velDiff;
				}

				this._velocity.x += accelVel;

			}
		} else if (velDiff < 0) {
			if (decelVel < 0) {
				if (decelVel < velDiff) {
					decelVel = velDiff;
				}

				// The >= covers rest, where the negative braking would otherwise add to leftward
				// acceleration.
				if (this._velocity.x >= 0 && decelVel < this._velocity.x * -1) {
					decelVel = this._velocity.x * -1;
				}

				this._velocity.x += decelVel;

				velDiff = maxVelSet - this._velocity.x;
			}

			if (accelVel < 0) {
				if (accelVel < velDiff) {
					accelVel = velDiff;
				}

				this._velocity.x += accelVel;
			}
		}

		
		if (this._velocity.x > maxVelocity) {
			this._velocity.x = maxVelocity;
		}

		if (this._velocity.x < -maxVelocity) {
			this._velocity.x = -maxVelocity;
		}

		// With specialFall set, y is left untouched.
		if (!this.specialFall) {
			this._velocity.y += -gravity * Time.deltaTime;
			
			if (this._velocity.y < -terminalVelocity) {
				this._velocity.y = -terminalVelocity;
			}
		}

		if (_grounded) {
			if (InputSystem.GetButtonDown(playerNumber + "Jump")) {
				this._velocity.y = jumpStrength;
				_grounded = false;
			}
		} else {
			// Releasing Jump while still rising, before any air jump is spent, zeroes y for a
			// short hop.
			if (this.airJumpsRemaining == this.airJumpCount && InputSystem.GetButtonUp(playerNumber + "Jump") && _velocity.y > 0) {
				this._velocity.y = 0;
			}
			if (this.airJumpsRemaining > 0 && InputSystem.GetButtonDown(playerNumber + "Jump")) {
				this.airJumpsRemaining --;
				this._velocity.y = airJumpStrength;
				// An air jump also snaps x to the stick target for an instant change of direction.
				_velocity.x = maxVelSet;
			}
		}

		// Set again by a landing hit during the move, so walking off a ledge leaves it false.
		_grounded = false;
		this.controller.Move (new Vector3 (this._velocity.x, this._velocity.y, 0) * Time.deltaTime);
		
		this.lastStickPos = InputSystem.GetVector (playerNumber + "Move");
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {
		// Only hits on a surface facing up count as landing, whatever the sideways motion. A landing
		// restores air jumps and ends specialFall.
		if (hit.normal.y > 0) {
			this.airJumpsRemaining = airJumpCount;
			this._grounded = true;
			this.specialFall = false;
		}
	}
}
