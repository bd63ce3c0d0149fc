/*
 * Join screen: each player's Start button toggles whether that player takes part, the label shows
 * what the next press will do, and the four flags are written back to GameSettings every frame so
 * later scenes read the current choices.
 */
using UnityEngine;
public class BuzzInScreen : MonoBehaviour {
	public GUIText player1;
	public GUIText player2;
	public GUIText player3;
	public GUIText player4;
	bool player1Active;
	bool player2Active;
	bool player3Active;
	bool player4Active;
	string activeText = "Press Start \nto Leave";
	string inActiveText = "Press Start \nto Join";
	// Use this for initialization
	void Start () {
		// Starting from the stored flags keeps earlier choices when this screen is opened again.
		player1Active = GameSettings.p1;
		player2Active = GameSettings.p2;
		player3Active = GameSettings.p3;
		player4Active = GameSettings.p4; 
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetButtonDown is true only on the frame of the press, so holding Start toggles just
		// once.
		if (InputSystem.GetButtonDown("Player 1 Start"))
		    player1Active = !player1Active;
		if (InputSystem.GetButtonDown("Player 2 Start"))
			player2Active = !player2Active;
		if (InputSystem.GetButtonDown("Player 3 Start"))
			player3Active = !player3Active;
		if (InputSystem.GetButtonDown("Player 4 Start"))
			player4Active = !player4Active;
		if (player1Active)
			player1.text = activeText;
		else
			player1.text = inActiveText;
		if (player2Active)
			player2.text = activeText;
		else
			player2.text = inActiveText;
		if (player3Active)
			player3.text = activeText;
		else
			player3.text = inActiveText;
		if (player4Active)
			player4.text = activeText;
		else
			player4.text = inActiveText;

		GameSettings.p1 = player1Active;
		GameSettings.p2 = player2Active;
		GameSettings.p3 = player3Active;
		GameSettings.p4 = player4Active;
	}
}
