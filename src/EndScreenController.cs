/*
 * Builds the end-of-match screen from the shared MatchEventLog once, in Start. The last
 * MatchEndedEvent sets the winner banner, and each PlayerDiedEvent is tallied into per-player
 * kills, deaths and self-destructs. GenerateReport writes those tallies into each player's
 * GUIText, and then the log is cleared so the next match starts empty. In Update each selected
 * player toggles ready with their Start button, the report is redrawn to show it, and StageSelect
 * loads once every selected player is ready.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndScreenController : MonoBehaviour {

	public GUIText winner;
	
	public GUIText player1;
	public GUIText player2;
	public GUIText player3;
	public GUIText player4;
	
	/// <summary>
	/// Holds every PlayerDiedEvent whose killer is that player, self-destructs included.
	/// </summary>
	List<PlayerDiedEvent> player1kills = new List<PlayerDiedEvent>();
	List<PlayerDiedEvent> player2kills = new List<PlayerDiedEvent>();
	List<PlayerDiedEvent> player3kills = new List<PlayerDiedEvent>();
	List<PlayerDiedEvent> player4kills = new List<PlayerDiedEvent>();
	
	int player1totalKills, player2totalKills, player3totalKills, player4totalKills;
	int player1TotalDeaths, player2TotalDeaths, player3TotalDeaths, player4TotalDeaths;
	int player1TotalSuicides, player2TotalSuicides, player3TotalSuicides, player4TotalSuicides;
	
	/// <summary>
	/// Toggled by the player's Start button; pressing it again clears readiness.
	/// </summary>
	bool p1Ready = false;
	bool p2Ready = false;
	bool p3Ready = false;
	bool p4Ready = false;
	// Use this for initialization
	void Start () {
		// Texts of unselected players are hidden, though their reports are still written below.
		player1.enabled = GameSettings.p1;
		player2.enabled = GameSettings.p2;
		player3.enabled = GameSettings.p3;
		player4.enabled = GameSettings.p4;
		
		foreach (MatchEvent e in MatchEventLog.events) {
			// These are exact type checks, so events of any subclass of these types are skipped.
			if (e.GetType() == typeof(MatchEndedEvent)) {
				// If several MatchEndedEvents are logged, the last one sets the banner; with none,
				// the banner keeps its text from the scene.
				switch (((MatchEndedEvent)e).winner) {
				case PlayerNumber.PlayerOne:
					winner.text = "Player 1 Wins!";
					winner.color = Color.red;
					break;
				case PlayerNumber.PlayerTwo:
					winner.text = "Player 2 Wins!";
					winner.color = Color.blue;
					break;
				case PlayerNumber.PlayerThree:
					winner.text = "Player 3 Wins!";
					winner.color = Color.green;
					break;
				case PlayerNumber.PlayerFour:
					winner.text = "Player 4 Wins!";
					winner.color = Color.gray;
					break;
				}
			}
			if (e.GetType() == typeof(PlayerDiedEvent)) {
				PlayerDiedEvent pde = (PlayerDiedEvent)e;
				// A death where killer equals victim counts as a self-destruct for that player,
				// not a kill.
				switch (pde.killer) {
				case PlayerNumber.PlayerOne: 
					if (pde.victim != pde.killer)
						player1totalKills ++;
					else
						player1TotalSuicides++;
					player1kills.Add(pde);
					break;
				case PlayerNumber.PlayerTwo: 
					if (pde.victim != pde.killer)
						player2totalKills ++;
					else
						player2TotalSuicides++;
					player2kills.Add(pde);
					break;
				case PlayerNumber.PlayerThree: 
					if (pde.victim != pde.killer)
						player3totalKills ++;
					else
						player3TotalSuicides++;
					player3kills.Add(pde);
					break;
				case PlayerNumber.PlayerFour: 
					if (pde.victim != pde.killer)
						player4totalKills ++;
					else
						player4TotalSuicides++;
					player4kills.Add(pde);
					break;
				}
				// Every death counts for the victim, self-destructs included. For example, events
				// (P1 kills P2) and (P1 kills P1) give P1 1 kill, 1 self-destruct and 1 death, and
				// P2 1 death.
				switch (pde.victim) {
				case PlayerNumber.PlayerOne:
					player1TotalDeaths ++;
					break;
				case PlayerNumber.PlayerTwo:
					player2TotalDeaths++;
					break;
				case PlayerNumber.PlayerThree:
					player3TotalDeaths++;
					break;
				case PlayerNumber.PlayerFour:
					player4TotalDeaths++;
					break;
				}
			}
		}
		

		GenerateReport(player1, PlayerNumber.PlayerOne, player1totalKills, player1TotalDeaths, player1TotalSuicides, player1kills, false);
		GenerateReport(player2, PlayerNumber.PlayerTwo, player2totalKills, player2TotalDeaths, player2TotalSuicides, player2kills, false);
		GenerateReport(player3, PlayerNumber.PlayerThree, player3totalKills, player3TotalDeaths, player3TotalSuicides, player3kills, false);
		GenerateReport(player4, PlayerNumber.PlayerFour, player4totalKills, player4TotalDeaths, player4TotalSuicides, player4kills, false);
		// Cleared after the tallies are read, so events from this match do not carry into the
		// next.
		MatchEventLog.events.Clear();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		if (InputSystem.GetButtonDown("Player 1 Start")) {
			p1Ready = !p1Ready;
			GenerateReport(player1, PlayerNumber.PlayerOne, player1totalKills, player1TotalDeaths, player1TotalSuicides, player1kills, p1Ready);
		} 
		if (InputSystem.GetButtonDown("Player 2 Start")) {
			p2Ready = !p2Ready;
			GenerateReport(player2, PlayerNumber.PlayerTwo, player2totalKills, player2TotalDeaths, player2TotalSuicides, player2kills, p2Ready);
		} 
		if (InputSystem.GetButtonDown("Player 3 Start")) {
			p3Ready = !p3Ready;
			GenerateReport(player3, PlayerNumber.PlayerThree, player3totalKills, player3TotalDeaths, player3TotalSuicides, player3kills, p3Ready);
		} 
		if (InputSystem.GetButtonDown("Player 4 Start")) {
			p4Ready = !p4Ready;
			GenerateReport(player4, PlayerNumber.PlayerFour, player4totalKills, player4TotalDeaths, player4TotalSuicides, player4kills, p4Ready);
		} 
		// A slot not selected in GameSettings counts as ready, so with no players selected
		// StageSelect loads on the first Update.
		if (!GameSettings.p1 || p1Ready) {
			if (!GameSettings.p2 || p2Ready) {
				if (!GameSettings.p3 || p3Ready) {
					if (!GameSettings.p4 || p4Ready) {
						Application.LoadLevel("StageSelect");
					}
				} 
			}
		}
	}
	
	/// <summary>
	/// Sets the text to the player's colour and rewrites it in full on each call: name, kills,
	/// deaths, self-destructs, a blank line, then either the ready line or the Start prompt.
	/// </summary>
	private void GenerateReport(GUIText text, PlayerNumber playerNumber, int kills, int deaths, int suicides, List<PlayerDiedEvent> killsByPlayer, bool ready) {
		string player = string.Empty;
		
		switch (playerNumber) {
		case PlayerNumber.PlayerOne:
			player = "Player 1";
			text.color = Color.red;
			break;
		case PlayerNumber.PlayerTwo:
			player = "Player 2";
			text.color = Color.blue;
			break;
		case PlayerNumber.PlayerThree:
			player = "Player 3";
			text.color = Color.green;
			break;
		case PlayerNumber.PlayerFour:
			player = "Player 4";
			text.color = Color.gray;
			break;
		}
		
		string output = string.Empty;
		
		output += player + "\n";
		output += "Kills: " + kills + "\n";
		output += "Deaths: " + deaths + "\n";
		output += "Self-Destructs: " + suicides + "\n";
		
		output += "\n";
		
		if (ready) {
			output += "Ready to Continue\n";
		} else {
			output += "Press Start To Continue\n";
		}
		
		text.text = output;
		
	}
	
}
