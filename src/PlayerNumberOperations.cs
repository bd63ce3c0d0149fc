/*
 * Maps a PlayerNumber to its display label, which ends in a space, and to its color; any other
 * value gives "ERROR" or magenta.
 */
using UnityEngine;

public static class PlayerNumberOperations{
	public static string getString(PlayerNumber number){
		switch (number) {
		case PlayerNumber.PlayerOne:
			return "Player 1 ";
		case PlayerNumber.PlayerTwo:
			return "Player 2 ";
		case PlayerNumber.PlayerThree:
			return "Player 3 ";
		case PlayerNumber.PlayerFour:
			return "Player 4 ";
		default:
			return "ERROR";
		}
	}

	public static Color GetColor(PlayerNumber number){
		switch (number) {
		case PlayerNumber.PlayerOne:
			return Color.red;
		case PlayerNumber.PlayerTwo:
			return Color.blue;
		case PlayerNumber.PlayerThree:
			return Color.green;
		case PlayerNumber.PlayerFour:
			return Color.grey;
		default:
			return Color.magenta;
		}
	}
}
