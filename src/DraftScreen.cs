/*
 * Runs the move draft: active players take turns choosing two attacks from a shared list, and when
 * everyone is done the player objects are switched on and the screen turns itself off. Start fills
 * the move list, rolls a random seat, moves on to the next active seat to pick first, and walks
 * backwards from there to find the last picker. Each frame, Update redraws the list and applies an
 * Attack 1 or Attack 2 press to the current player's matching slot. It then passes the turn in
 * plain rotation or, with experimentalFeature3, in snake order. playerNumber, inherited from
 * MenuScreen, is both the turn marker and the input prefix, so menu navigation follows whoever is
 * picking.
 */
using UnityEngine;
using System.Collections.Generic;

public class DraftScreen : MenuScreen
{
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;
	public GUIText tipText;
	
	/// <summary>
	/// Draft entries in display order; entry i is drawn on menuTextLines[i], and position indexes
	/// into this list.
	/// </summary>
	private List<GUIMove> moves = new List<GUIMove>();
	
	/// <summary>
	/// When set, Start marks some entries unavailable before drafting, so they keep their starting
	/// grey and cannot be picked.
	/// </summary>
	public bool rangedOnlyStage;

	/// <summary>
	/// Snake direction for switchPlayerSnake: true steps 1→2→3→4, false steps back.
	/// </summary>
	private bool forward = true;
	/// <summary>
	/// Both are overwritten in Start; switchPlayerSnake turns around at these two seats.
	/// </summary>
	private string firstPlayer = "Player 1 ";
	private string lastPlayer = "Player 4 ";
	
	void Start()
	{
		// Entries are added in a fixed order, so index 3 below is Blink; inserting a move ahead of
		// it would change which entry gets disabled.
		moves.Add(new GUIMove("LineShot", "Line Shot", Color.grey));
		moves.Add(new GUIMove("Shockwave", "Shockwave", Color.grey));
		moves.Add(new GUIMove("Boomerang", "Boomerang", Color.grey));
		moves.Add(new GUIMove("Blink", "Blink", Color.grey));
		if(rangedOnlyStage)
			moves[3].available = false;
		moves.Add(new GUIMove("Fireball", "Fireball", Color.grey));
		moves.Add(new GUIMove("SwarmMissiles", "Swarm Missiles", Color.grey));
		
		//Experimental
		if(GameSettings.experimentalFeature1)
		{
			// Each experimental entry barred on ranged-only stages is disabled right after it is
			// added, through the last index.
			moves.Add(new GUIMove("Ignite", "Ignite", Color.grey));
			if(rangedOnlyStage)
				moves[moves.Count - 1].available = false;
			moves.Add(new GUIMove("AimedShot", "Aimed Shot", Color.grey));
			moves.Add(new GUIMove("Bomb", "Bomb", Color.grey));
			if(rangedOnlyStage)
				moves[moves.Count - 1].available = false;
			moves.Add(new GUIMove("Execute", "Execute", Color.grey));
			if(rangedOnlyStage)
				moves[moves.Count - 1].available = false;
			moves.Add(new GUIMove("CompassShot", "Compass Shot", Color.grey));
			if(rangedOnlyStage)
				moves[moves.Count - 1].available = false;
			moves.Add(new GUIMove("StackingShot", "Stacking Shot", Color.grey));
			moves.Add(new GUIMove("Barrier", "Barrier", Color.grey));
		}
		
		// Order matters: randomizePlayer already advances to the next active seat, firstPlayer
		// copies that seat, and setupLastPlayer walks back from it. With all four active and a
		// roll of 2, Player 3 picks first and Player 2 is last.
		randomizePlayer();
		firstPlayer = playerNumber;
		lastPlayer = playerNumber;
		setupLastPlayer();
	}
	
	protected override void Update () 
	{
		// MenuScreen navigation runs first, using the current picker's button prefix.
		base.Update();
		
		// The tip names the current picker and lists their still-empty slots, e.g. "Player 3
		// picks. A  B  ".
		tipText.text = playerNumber + "picks. ";
		if(getCurrentPlayer().GetComponent<PlayerAttack>().attack1Name == "NONE")
			tipText.text += "A  ";
		
		if(getCurrentPlayer().GetComponent<PlayerAttack>().attack2Name == "NONE")
			tipText.text += "B  ";
		
		tipText.color = getCurrentPlayer().renderer.material.color;
		
		// MenuScreen clamps to the number of text lines, which can exceed the number of moves, so
		// the position is clamped again to a real move.
		if(position >= moves.Count)
			position = moves.Count - 1;
		
		//Lines and their contents
		for(int i = 0; i < menuTextLines.Count; i++)
		{
			//Text and selectors
			if(i < moves.Count)
			{
				// The selected row gets "> " and the others two spaces, so the names stay aligned.
				string output = string.Empty;
				output += (i == position) ? "> " : "  ";
				output += moves[i].showName;
				menuTextLines[i].text = output;
				
				// Free moves are white; taken moves show the colour of the player who took them,
				// and moves disabled for the stage keep their starting grey.
				if(moves[i].available)
					menuTextLines[i].color = Color.white;
				else
					menuTextLines[i].color = moves[i].color;

			}
			else
			{
				menuTextLines[i].text = string.Empty;
			}
		}
		
		// A pick needs the highlighted move to be free and the picker's first slot to still be
		// "NONE"; once the slot is filled, further presses do nothing.
		if(InputSystem.GetButtonDown(playerNumber + "Attack 1") && moves[position].available && getCurrentPlayer().GetComponent<PlayerAttack>().attack1Name == "NONE")
		{
			//Remove availability
			if(!GameSettings.allowDuplicates)
			{
				// With allowDuplicates the move stays available, so its row stays white even after
				// its colour is set below.
				moves[position].available = false;
			}
			
			//Set Color
			moves[position].color = getCurrentPlayer().renderer.material.color;
			
			//Set attack
			getCurrentPlayer().GetComponent<PlayerAttack>().attack1Name = moves[position].moveName;
				
			//Move to next player
			if(GameSettings.experimentalFeature3)
				switchPlayerSnake();
			else
				switchPlayer();
		}
		// If both buttons go down in one frame, this check already uses the next picker's prefix,
		// because the first pick passed the turn.
		if(InputSystem.GetButtonDown(playerNumber + "Attack 2") && moves[position].available && getCurrentPlayer().GetComponent<PlayerAttack>().attack2Name == "NONE")
		{
			//Remove availability
			if(!GameSettings.allowDuplicates)
			{
				moves[position].available = false;
			}
			
			//Set Color
			moves[position].color = getCurrentPlayer().renderer.material.color;
			
			//Set attack
			getCurrentPlayer().GetComponent<PlayerAttack>().attack2Name = moves[position].moveName;
			
			//Move to next player
			if(GameSettings.experimentalFeature3)
				switchPlayerSnake();
			else
				switchPlayer();
		}
		
		//if every active player holds start, or everyone's done picking, fade in the level and activate players
		if(((!GameSettings.p1 || InputSystem.GetButton("Player 1 Start"))
			&& (!GameSettings.p2 || InputSystem.GetButton("Player 2 Start"))
			&& (!GameSettings.p3 || InputSystem.GetButton ("Player 3 Start"))
			&& (!GameSettings.p4 || InputSystem.GetButton("Player 4 Start"))) || 
			((!GameSettings.p1 || (player1.GetComponent<PlayerAttack>().attack1Name != "NONE" && player1.GetComponent<PlayerAttack>().attack2Name != "NONE")) && 
			(!GameSettings.p2 || (player2.GetComponent<PlayerAttack>().attack1Name != "NONE" && player2.GetComponent<PlayerAttack>().attack2Name != "NONE")) && 
			(!GameSettings.p3 || (player3.GetComponent<PlayerAttack>().attack1Name != "NONE" && player3.GetComponent<PlayerAttack>().attack2Name != "NONE")) && 
			(!GameSettings.p4 || (player4.GetComponent<PlayerAttack>().attack1Name != "NONE" && player4.GetComponent<PlayerAttack>().attack2Name != "NONE"))))
		{
			// With no active player, both halves of the condition above hold vacuously, so the
			// screen closes at once. After SetActive(false), this Update stops running.
			if(GameSettings.p1)
				switchOn(player1);
			if(GameSettings.p2)
				switchOn(player2);
			if(GameSettings.p3)
				switchOn(player3);
			if(GameSettings.p4)
				switchOn(player4);
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hands the player's picks over to DraftSettings.allMoves, which PlayerAttack.Start reads, then
	/// switches the player on.
	/// </summary>
	private void switchOn(GameObject player)
	{
		// The entry is looked up by PlayerName.number. A draft ended by holding Start can hand
		// over "NONE" for an unfilled slot.
		PlayerMoves picks = DraftSettings.allMoves[player.GetComponent<PlayerName>().number];
		picks.move1 = player.GetComponent<PlayerAttack>().attack1Name;
		picks.move2 = player.GetComponent<PlayerAttack>().attack2Name;
		player.SetActive(true);
	}
	
	private void randomizePlayer()
	{
		// Random.Range with int arguments excludes the maximum, so the roll is 1 to 4.
		switch(UnityEngine.Random.Range(1, 5))
		{
			case 1:
				this.playerNumber = "Player 1 ";
				break;
			case 2:
				this.playerNumber = "Player 2 ";
				break;
			case 3:
				this.playerNumber = "Player 3 ";
				break;
			case 4:
				this.playerNumber = "Player 4 ";
				break;
		}
		// The rolled seat does not pick first; the turn moves to the next active seat, which wraps
		// back to the rolled one only when it is the sole active player.
		switchPlayer();
	}
	
	/// <summary>
	/// Steps playerNumber through 1→2→3→4→1, recursing past seats whose GameSettings flag is off;
	/// the guard stops endless recursion when no seat is active. RumbleCurrentPlayer is told each
	/// seat stepped onto, ending with the seat that picks.
	/// </summary>
	private void switchPlayer()
	{
		if(GameSettings.p1 || GameSettings.p2 || GameSettings.p3 || GameSettings.p4)
			switch(playerNumber)
			{
				case "Player 1 ":
					RumbleCurrentPlayer.SetActivePlayer("Player 2 ");
					playerNumber = "Player 2 ";
					if(!GameSettings.p2)
						switchPlayer();
					break;
				case "Player 2 ":
					RumbleCurrentPlayer.SetActivePlayer("Player 3 ");
					playerNumber = "Player 3 ";
					if(!GameSettings.p3)
						switchPlayer();
					break;
				case "Player 3 ":
					RumbleCurrentPlayer.SetActivePlayer("Player 4 ");
					playerNumber = "Player 4 ";
					if(!GameSettings.p4)
						switchPlayer();
					break;
				case "Player 4 ":
					RumbleCurrentPlayer.SetActivePlayer("Player 1 ");
					playerNumber = "Player 1 ";
					if(!GameSettings.p1)
						switchPlayer();
					break;
			}
	}
	
	/// <summary>
	/// Walks lastPlayer backwards from the first picker to the nearest active seat before it; with
	/// one active player it wraps all the way round, so lastPlayer equals firstPlayer.
	/// </summary>
	private void setupLastPlayer()
	{
		if(GameSettings.p1 || GameSettings.p2 || GameSettings.p3 || GameSettings.p4)
			switch(lastPlayer)
			{
				case "Player 1 ":
					lastPlayer = "Player 4 ";
					if(!GameSettings.p4)
						setupLastPlayer();
					break;
				case "Player 2 ":
					lastPlayer = "Player 1 ";
					if(!GameSettings.p1)
						setupLastPlayer();
					break;
				case "Player 3 ":
					lastPlayer = "Player 2 ";
					if(!GameSettings.p2)
						setupLastPlayer();
					break;
				case "Player 4 ":
					lastPlayer = "Player 3 ";
					if(!GameSettings.p3)
						setupLastPlayer();
					break;
			}
	}
	
	/// <summary>
	/// At the last picker going forward, or at the first picker going backward, the direction flips
	/// and the same player stays current, so that player picks twice in a row. With the order
	/// 3,4,1,2 the turns run 3,4,1,2,2,1,4,3,3. Otherwise it steps one seat in the current
	/// direction, recursing past inactive seats.
	/// </summary>
	private void switchPlayerSnake()
	{
		if(GameSettings.p1 || GameSettings.p2 || GameSettings.p3 || GameSettings.p4)
		{
			if((playerNumber == firstPlayer && forward == false) ||
				(playerNumber == lastPlayer && forward == true))
			{
				forward = !forward;
			}
			else
				switch(playerNumber)
				{
					case "Player 1 ":
						if(forward)
						{
							playerNumber = "Player 2 ";
							
							if(!GameSettings.p2)
								switchPlayerSnake();
						}
						else
						{
							playerNumber = "Player 4 ";
							
							if(!GameSettings.p4)
								switchPlayerSnake();
						}
						break;
					case "Player 2 ":
						if(forward)
						{
							playerNumber = "Player 3 ";
							
							if(!GameSettings.p3)
								switchPlayerSnake();
						}
						else
						{
							playerNumber = "Player 1 ";
							
							if(!GameSettings.p1)
								switchPlayerSnake();
						}
						break;
					case "Player 3 ":
						if(forward)
						{
							playerNumber = "Player 4 ";
							
							if(!GameSettings.p4)
								switchPlayerSnake();
						}
						else
						{
							playerNumber = "Player 2 ";
							
							if(!GameSettings.p2)
								switchPlayerSnake();
						}
						break;
						
					case "Player 4 ":
						if(forward)
						{
							playerNumber = "Player 1 ";
							
							if(!GameSettings.p1)
								switchPlayerSnake();
						}
						else
						{
							playerNumber = "Player 3 ";
							
							if(!GameSettings.p3)
								switchPlayerSnake();
						}
						break;
				}
			// Runs in every call, including flips and each recursive skip; the outermost call runs
			// last, with the final seat.
			RumbleCurrentPlayer.SetActivePlayer(playerNumber);
		}
	}
	
	/// <summary>
	/// Maps the seat string to its inspector-assigned object; any other string gives null.
	/// </summary>
	private GameObject getCurrentPlayer()
	{
		if(playerNumber == "Player 1 ")
			return player1;
		else if(playerNumber == "Player 2 ")
			return player2;
		else if(playerNumber == "Player 3 ")
			return player3;
		else if(playerNumber == "Player 4 ")
			return player4;
		else
			return null;
	}
}
