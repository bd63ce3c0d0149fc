/*
 * Drives a player's two attack slots. Start loads the two move names drafted for this player and
 * deactivates the object when that player is not enabled in GameSettings; Update then fires the
 * named move when that slot's attack button is pressed. Each name string selects one of the
 * serialized Attack references through switch statements, and the getter methods repeat the same
 * mapping so other code can read each slot's cooldown and availability. A single globalCooldown,
 * set by whichever attack fired, gates both slots until it counts back down to zero.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
	/// <summary>
	/// Move name for slot 1, which Start overwrites with the drafted move. Any string with no
	/// matching case, including "NONE", leaves the slot inert: Update fires nothing and the getters
	/// return 0 and false. Firing Dodgeball from this slot sets it to "NONE".
	/// </summary>
	public string attack1Name;
	public string attack2Name;
	
	/// <summary>
	/// Attack instances chosen by name. Both slots read the same fields, so if both slots hold the
	/// same move they share one Attack and therefore one cooldown and one online state.
	/// </summary>
	[SerializeField] Attack lineShotAttack;
	[SerializeField] Attack aimedShotAttack;
	[SerializeField] Attack boomerangAttack;
	[SerializeField] Attack shockwaveAttack;
	[SerializeField] Attack blinkAttack;
	[SerializeField] Attack swarmMissilesAttack;
	[SerializeField] Attack bombAttack;
	[SerializeField] Attack igniteAttack;
	[SerializeField] Attack fireballAttack;
	[SerializeField] Attack stackShotAttack;
	[SerializeField] Attack compassShotAttack;
	[SerializeField] Attack executeAttack;
	[SerializeField] Attack barrierAttack;
	[SerializeField] Attack dodgeballAttack;
		
	
	
	/// <summary>
	/// Cached in Start and used in Update without null checks, so this object needs
	/// PlayerController, AnimationController and PlayerName components.
	/// </summary>
	PlayerController controller;
	AnimationController animation;
	
	/// <summary>
	/// Seconds before either slot may fire again. It starts at 0, is set to the firing attack's own
	/// globalCooldown, and Update lowers it by Time.deltaTime and clamps it at 0.
	/// </summary>
	float globalCooldown;
	
	/// <summary>
	/// Returns slot 1's remaining cooldown by matching attack1Name against the case strings, which
	/// are compared exactly and case-sensitively; "StackingShot" maps to stackShotAttack. Unknown
	/// names fall through to the final return 0.
	/// </summary>
	public float getCooldown1()
	{
		switch(attack1Name)
		{
			case "NONE":
			return 0;
		
			case "LineShot":
			return lineShotAttack.RemainingCooldown;
			
			case "AimedShot":
			return aimedShotAttack.RemainingCooldown;
			
			case "Boomerang":
			return boomerangAttack.RemainingCooldown;
			
			case "Shockwave":
			return shockwaveAttack.RemainingCooldown;
			
			case "Blink":
			return blinkAttack.RemainingCooldown;
			
			case "SwarmMissiles":
			return swarmMissilesAttack.RemainingCooldown;
			
			case "Bomb":
			return bombAttack.RemainingCooldown;
			
			case "Ignite":
			return igniteAttack.RemainingCooldown;
			
			case "Fireball":
			return fireballAttack.RemainingCooldown;
			
			case "StackingShot":
			return stackShotAttack.RemainingCooldown;
			
			case "CompassShot":
			return compassShotAttack.RemainingCooldown;
			
			case "Execute":
			return executeAttack.RemainingCooldown;
			
			case "Barrier":
			return barrierAttack.RemainingCooldown;
			
			case "Dodgeball":
			return dodgeballAttack.RemainingCooldown;
		}
		return 0;
	}
	/// <summary>
	/// Applies the same mapping as getCooldown1 to attack2Name. The case strings here, in the
	/// online-state getters and in Update must stay identical, or a move can fire while reporting
	/// no cooldown, or the reverse.
	/// </summary>
	public float getCooldown2()
	{
		switch(attack2Name)
		{
			case "NONE":
			return 0;
		
			case "LineShot":
			return lineShotAttack.RemainingCooldown;
			
			case "AimedShot":
			return aimedShotAttack.RemainingCooldown;
			
			case "Boomerang":
			return boomerangAttack.RemainingCooldown;
			
			case "Shockwave":
			return shockwaveAttack.RemainingCooldown;
			
			case "Blink":
			return blinkAttack.RemainingCooldown;
			
			case "SwarmMissiles":
			return swarmMissilesAttack.RemainingCooldown;
			
			case "Bomb":
			return bombAttack.RemainingCooldown;
			
			case "Ignite":
			return igniteAttack.RemainingCooldown;
			
			case "Fireball":
			return fireballAttack.RemainingCooldown;
			
			case "StackingShot":
			return stackShotAttack.RemainingCooldown;
			
			case "CompassShot":
			return compassShotAttack.RemainingCooldown;
			
			case "Execute":
			return executeAttack.RemainingCooldown;
			
			case "Barrier":
			return barrierAttack.RemainingCooldown;
			
			case "Dodgeball":
			return dodgeballAttack.RemainingCooldown;
		}
		return 0;
	}
	/// <summary>
	/// Returns the shared gate in seconds. A value of 0 means the gate is open, though each slot
	/// still needs its own attack online.
	/// </summary>
	public float getGlobalCooldown()
	{
		return globalCooldown;
	}
	/// <summary>
	/// Reports whether slot 1's attack is available by calling the matching Attack's OnlineState().
	/// "NONE" and unknown names give false. Update checks the same condition before firing.
	/// </summary>
	public bool getOnlineState1()
	{
		switch(attack1Name)
		{
			case "NONE":
			return false;
		
			case "LineShot":
			return lineShotAttack.OnlineState();
			
			case "AimedShot":
			return aimedShotAttack.OnlineState();
			
			case "Boomerang":
			return boomerangAttack.OnlineState();
			
			case "Shockwave":
			return shockwaveAttack.OnlineState();
			
			case "Blink":
			return blinkAttack.OnlineState();
			
			case "SwarmMissiles":
			return swarmMissilesAttack.OnlineState();
			
			case "Bomb":
			return bombAttack.OnlineState();
			
			case "Ignite":
			return igniteAttack.OnlineState();
			
			case "Fireball":
			return fireballAttack.OnlineState();
			
			case "StackingShot":
			return stackShotAttack.OnlineState();
			
			case "CompassShot":
			return compassShotAttack.OnlineState();
			
			case "Execute":
			return executeAttack.OnlineState();
			
			case "Barrier":
			return barrierAttack.OnlineState();
				
			case "Dodgeball":
			return dodgeballAttack.OnlineState();
			
		}
		return false;
	}
	/// <summary>
	/// Slot 2 counterpart of getOnlineState1, keyed on attack2Name.
	/// </summary>
	public bool getOnlineState2()
	{
		switch(attack2Name)
		{
			case "NONE":
			return false;
		
			case "LineShot":
			return lineShotAttack.OnlineState();
			
			case "AimedShot":
			return aimedShotAttack.OnlineState();
			
			case "Boomerang":
			return boomerangAttack.OnlineState();
			
			case "Shockwave":
			return shockwaveAttack.OnlineState();
			
			case "Blink":
			return blinkAttack.OnlineState();
			
			case "SwarmMissiles":
			return swarmMissilesAttack.OnlineState();
			
			case "Bomb":
			return bombAttack.OnlineState();
			
			case "Ignite":
			return igniteAttack.OnlineState();
			
			case "Fireball":
			return fireballAttack.OnlineState();
			
			case "StackingShot":
			return stackShotAttack.OnlineState();
			
			case "CompassShot":
			return compassShotAttack.OnlineState();
			
			case "Execute":
			return executeAttack.OnlineState();
			
			case "Barrier":
			return barrierAttack.OnlineState();
				
			case "Dodgeball":
			return dodgeballAttack.OnlineState();
			
		}
		return false;
	}
	
	/// <summary>
	/// Prefix joined to button names, so slot 1 reads the input "Player 1 Attack 1"; the trailing
	/// space is part of the name.
	/// </summary>
	public string playerNumber = "Player 1 ";
	
	// Use this for initialization
	void Start ()
	{
		// Both components are looked up once here, and Update uses them on every press.
		controller = GetComponent<PlayerController>();
		animation = GetComponent<AnimationController>();
		
		// This number keys DraftSettings.allMoves to fetch this player's two drafted moves,
		// replacing any attack1Name and attack2Name values set in the inspector.
		PlayerNumber pn = GetComponent<PlayerName>().number;
		
		attack1Name = DraftSettings.allMoves[pn].move1;
		attack2Name = DraftSettings.allMoves[pn].move2;
		
		// The object stays active only when the GameSettings flag for this player's number is set.
		// Deactivating it stops Update, so an absent player never reads input or fires.
		if((pn == PlayerNumber.PlayerOne && GameSettings.p1) || (pn == PlayerNumber.PlayerTwo && GameSettings.p2) || (pn == PlayerNumber.PlayerThree && GameSettings.p3) || (pn == PlayerNumber.PlayerFour && GameSettings.p4))
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts the shared gate down and clamps it so it never goes negative; for example, an
		// attack whose globalCooldown is 0.5 blocks both slots for about half a second.
		globalCooldown -= Time.deltaTime;
		if(globalCooldown < 0)
		{
			globalCooldown = 0;
		}
	
		// The gate is checked once for both switches. Slot 2 is therefore still evaluated in the
		// same frame after slot 1 fires, and if both fire, slot 2's globalCooldown is the value
		// kept.
		if(globalCooldown <= 0)
		{
			switch(attack1Name)
			{
				// Fires horizontally only: east when controller.Facing is true, west otherwise.
				// The gate and the animation are set before the Attack's own Fire runs.
				case "LineShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && lineShotAttack.OnlineState())
					{
						globalCooldown = lineShotAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							lineShotAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							lineShotAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				// Needs a nonzero aim direction. With no input the press is dropped without
				// setting the gate, playing the animation or firing.
				case "AimedShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && aimedShotAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = aimedShotAttack.globalCooldown;
							animation.Attack();
							aimedShotAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				case "Boomerang":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && boomerangAttack.OnlineState())
					{
						globalCooldown = boomerangAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							boomerangAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							boomerangAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				// Unlike AimedShot, this fires even when controller.Direction is zero, passing the
				// vector to the Attack as it is.
				case "Shockwave":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && shockwaveAttack.OnlineState())
					{
						globalCooldown = shockwaveAttack.globalCooldown;
						animation.Attack();
						shockwaveAttack.Fire(controller.Direction, transform.position);
					}
				break;
			
				// Same nonzero-direction requirement as AimedShot.
				case "Blink":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && blinkAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = blinkAttack.globalCooldown;
							animation.Attack();
							blinkAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				// Passes the aim direction as given, zero or not.
				case "SwarmMissiles":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && swarmMissilesAttack.OnlineState())
					{
						globalCooldown = swarmMissilesAttack.globalCooldown;
						animation.Attack();
						swarmMissilesAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				// Always fired with Direction.S, regardless of aim or facing.
				case "Bomb":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && bombAttack.OnlineState())
					{
						globalCooldown = bombAttack.globalCooldown;
						animation.Attack();
						bombAttack.Fire(Direction.S, transform.position);
					}
				break;
				
				case "Ignite":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && igniteAttack.OnlineState())
					{
						globalCooldown = igniteAttack.globalCooldown;
						animation.Attack();
						igniteAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				// Fireball also requires a nonzero direction before anything happens.
				case "Fireball":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && fireballAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = fireballAttack.globalCooldown;
							animation.Attack();
							fireballAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				case "StackingShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && stackShotAttack.OnlineState())
					{
						globalCooldown = stackShotAttack.globalCooldown;
						animation.Attack();
						stackShotAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				// CompassShot takes controller.OrthogonalDirection rather than the free aim
				// vector; Barrier below does the same.
				case "CompassShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && compassShotAttack.OnlineState())
					{
						globalCooldown = compassShotAttack.globalCooldown;
						animation.Attack();
						compassShotAttack.Fire(controller.OrthogonalDirection, transform.position);
					}
				break;
				
				// Execute chooses east or west from facing, like LineShot and Boomerang.
				case "Execute":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && executeAttack.OnlineState())
					{
						globalCooldown = executeAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							executeAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							executeAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				case "Barrier":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && barrierAttack.OnlineState())
					{
						globalCooldown = barrierAttack.globalCooldown;
						animation.Attack();
						barrierAttack.Fire(controller.OrthogonalDirection, transform.position);
					}
				break;
				
				// Dodgeball neither sets the gate nor plays the animation. After firing, the slot
				// is renamed "NONE", so it fires once; from then on the getters report 0 cooldown
				// and offline for this slot.
				case "Dodgeball":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && dodgeballAttack.OnlineState())
					{
						if(controller.Facing)
						{
							dodgeballAttack.Fire(Direction.E, transform.position);
							attack1Name = "NONE";
						}
						else
						{
							dodgeballAttack.Fire(Direction.W, transform.position);
							attack1Name = "NONE";
						}
					}
				break;
			}
			
			
			// Slot 2 repeats slot 1 case for case but reads the "Attack 2" button, so a change to
			// one switch needs the same change in the other.
			switch(attack2Name)
			{
				case "LineShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && lineShotAttack.OnlineState())
					{
						globalCooldown = lineShotAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							lineShotAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							lineShotAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				case "AimedShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && aimedShotAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = aimedShotAttack.globalCooldown;
							animation.Attack();
							aimedShotAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				case "Boomerang":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && boomerangAttack.OnlineState())
					{
						globalCooldown = boomerangAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							boomerangAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							boomerangAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				case "Shockwave":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && shockwaveAttack.OnlineState())
					{
						globalCooldown = shockwaveAttack.globalCooldown;
						animation.Attack();
						shockwaveAttack.Fire(controller.Direction, transform.position);
					}
				break;
			
				case "Blink":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && blinkAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = blinkAttack.globalCooldown;
							animation.Attack();
							blinkAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				case "SwarmMissiles":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && swarmMissilesAttack.OnlineState())
					{
						globalCooldown = swarmMissilesAttack.globalCooldown;
						animation.Attack();
						swarmMissilesAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				case "Bomb":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && bombAttack.OnlineState())
					{
						globalCooldown = bombAttack.globalCooldown;
						animation.Attack();
						bombAttack.Fire(Direction.S, transform.position);
					}
				break;
			
				case "Ignite":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && igniteAttack.OnlineState())
					{
						globalCooldown = igniteAttack.globalCooldown;
						animation.Attack();
						igniteAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				case "Fireball":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && fireballAttack.OnlineState())
					{
						if(controller.Direction.magnitude > 0)
						{
							globalCooldown = fireballAttack.globalCooldown;
							animation.Attack();
							fireballAttack.Fire(controller.Direction, transform.position);
						}
					}
				break;
				
				case "StackingShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && stackShotAttack.OnlineState())
					{
						globalCooldown = stackShotAttack.globalCooldown;
						animation.Attack();
						stackShotAttack.Fire(controller.Direction, transform.position);
					}
				break;
				
				case "CompassShot":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && compassShotAttack.OnlineState())
					{
						globalCooldown = compassShotAttack.globalCooldown;
						animation.Attack();
						compassShotAttack.Fire(controller.OrthogonalDirection, transform.position);
					}
				break;
				
				case "Execute":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && executeAttack.OnlineState())
					{
						globalCooldown = executeAttack.globalCooldown;
						animation.Attack();
						if(controller.Facing)
						{
							executeAttack.Fire(Direction.E, transform.position);
						}
						else
						{
							executeAttack.Fire(Direction.W, transform.position);
						}
					}
				break;
				
				case "Barrier":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && barrierAttack.OnlineState())
					{
						globalCooldown = barrierAttack.globalCooldown;
						animation.Attack();
						barrierAttack.Fire(controller.OrthogonalDirection, transform.position);
					}
				break;
				
				// Firing Dodgeball empties slot 2 the same way and leaves slot 1 untouched.
				case "Dodgeball":
					if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && dodgeballAttack.OnlineState())
					{
						if(controller.Facing)
						{
							dodgeballAttack.Fire(Direction.E, transform.position);
							attack2Name = "NONE";
						}
						else
						{
							dodgeballAttack.Fire(Direction.W, transform.position);
							attack2Name = "NONE";
						}
					}
				break;
			}
		}
	}
}
