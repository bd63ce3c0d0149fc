/*
 * Each frame counts the players still in the match, and once exactly one remains it logs a
 * MatchEndedEvent for that player and loads EndScreen.
 */
using UnityEngine;

public class EndGameController : MonoBehaviour {
	
	public PlayerReset player1;
	public PlayerReset player2;
	public PlayerReset player3;
	public PlayerReset player4;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Drops from 4 for every slot that is unselected in GameSettings or at exactly 0 lives.
		// For example, with only p1 and p3 selected and p3 at 0 lives: 4-1-1-1 = 1, so the winner
		// is PlayerOne.
		int playersPlaying = 4;
		PlayerNumber pNumber = PlayerNumber.PlayerOne;
		
		if(!GameSettings.p1) 
			playersPlaying--;
		else
			if(player1.lives == 0)
				playersPlaying--;
			else
				pNumber = PlayerNumber.PlayerOne;
		if(!GameSettings.p2) 
			playersPlaying--;
		else
			if(player2.lives == 0)
				playersPlaying--;
			else
				pNumber = PlayerNumber.PlayerTwo;
		if(!GameSettings.p3) 
			playersPlaying--;
		else
			if(player3.lives == 0)
				playersPlaying--;
			else
				pNumber = PlayerNumber.PlayerThree;
		if(!GameSettings.p4) 
			playersPlaying--;
		else
			if(player4.lives == 0)
				playersPlaying--;
			else
				pNumber = PlayerNumber.PlayerFour;
		
		// A count of 0 does not end the match.
		if (playersPlaying == 1) {
			MatchEventLog.AddEvent(new MatchEndedEvent(pNumber));
			Application.LoadLevel("EndScreen");
		}
	}
}
