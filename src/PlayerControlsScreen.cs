/*
 * Per-player controller settings menu. Each frame it rewrites the nine lines from its fields,
 * greys them, and takes enabled from that player's GameSettings flag, so only a player who is in
 * the game can use it. When enabled, it runs MenuScreen navigation, marks the selected line, and
 * on Menu In changes the setting on that line. The last line passes all the settings for this
 * player's pad to InputSystem.GeneratePlayerControls.
 */
using UnityEngine;
using XInputDotNetPure;

public class PlayerControlsScreen : MenuScreen
{
	public InputSystem input;
	
	private bool leftTapUp;
	private bool rightTapUp;
	/// <summary>
	/// Cycles 1→2→3→1; the texts written to menuTextLines[1] name each mode.
	/// </summary>
	private int stickMode = 1;
	
	private bool leftTapCrash;
	private bool rightTapCrash;
	
	private bool triggersAttack;
	
	private bool restrictSensitivity;
	
	void Start()
	{
		// Needs a scene object named "Input" that has an InputSystem component.
		input = GameObject.Find("Input").GetComponent<InputSystem>();
	}


	void Update () 
	{
		if(position < 1)
			position = 1;
		for(int i = 0; i < menuTextLines.Count; i++)
			menuTextLines[i].color = Color.gray;
		
		if(playerNumber == "Player 1 ")
		{
			menuTextLines[0].text = "Player 1";
			enabled = GameSettings.p1;
		}
		else if(playerNumber == "Player 2 ")
		{
			menuTextLines[0].text = "Player 2";
			enabled = GameSettings.p2;
		}
		else if(playerNumber == "Player 3 ")
		{
			menuTextLines[0].text = "Player 3";
			enabled = GameSettings.p3;
		}
		else if(playerNumber == "Player 4 ")
		{
			menuTextLines[0].text = "Player 4";
			enabled = GameSettings.p4;
		}
		
		switch(stickMode)
		{
			case 1:
				menuTextLines[1].text = "Both Sticks Move/Aim (Traditional)";
				break;
			case 2:
				menuTextLines[1].text = "Left Stick Moves, Right Stick Aims";
				break;
			case 3:
				menuTextLines[1].text = "Right Stick Moves, Left Stick Aims";
				break;
		}
		
		menuTextLines[2].text = "Left Stick Tap Jump " + (leftTapUp ? "Enabled" : "Disabled");
		menuTextLines[3].text = "Right Stick Tap Jump " + (rightTapUp ? "Enabled" : "Disabled");
		
		menuTextLines[4].text = "Left Stick Tap Crash " + (leftTapCrash ? "Enabled" : "Disabled");
		menuTextLines[5].text = "Right Stick Tap Crash " + (rightTapCrash ? "Enabled" : "Disabled");
		
		menuTextLines[6].text = restrictSensitivity ? "High Sensitivity (For Tap Jumping)" : "Normal Sensitivity";
		
		menuTextLines[7].text = triggersAttack ? "Triggers Attack, Face Buttons Jump/Dodge" : "Face Buttons Attack, Triggers Jump/Dodge";
		menuTextLines[8].text = "Apply Settings";
		
		if(enabled)
		{
			base.Update ();
			// The marker is added after base.Update so it follows this frame's move; the texts are
			// rebuilt every frame, so the ">" never piles up.
			menuTextLines[position].text = ">" + menuTextLines[position].text;
			
			for(int i = 0; i < menuTextLines.Count; i++)
				menuTextLines[i].color = Color.white;


			if(InputSystem.GetButtonDown(playerNumber + "Menu In"))
			{
				switch(position)
				{
					case 1:
						stickMode++;
						if(stickMode > 3)
							stickMode = 1;
						break;
					case 2:
						leftTapUp = !leftTapUp;
						break;
					case 3:
						rightTapUp = !rightTapUp;
						break;
					case 4:
						leftTapCrash = !leftTapCrash;
						break;
					case 5:
						rightTapCrash = !rightTapCrash;
						break;	
					case 6:
						restrictSensitivity = !restrictSensitivity;
						break;
					case 7:
						triggersAttack = !triggersAttack;
						break;
					case 8:
						// Stays PlayerIndex.One if playerNumber matches none of the seats.
						PlayerIndex index = PlayerIndex.One;
						switch(playerNumber)
						{
							case "Player 1 ":
								index = PlayerIndex.One;
								break;
							case "Player 2 ":
								index = PlayerIndex.Two;
								break;
							case "Player 3 ":
								index = PlayerIndex.Three;
								break;
							case "Player 4 ":
								index = PlayerIndex.Four;
								break;
						}	
						input.GeneratePlayerControls(index, stickMode, leftTapUp, leftTapCrash, rightTapUp, rightTapCrash, restrictSensitivity, triggersAttack);
						break;
				}
			}
		}
	}
}
