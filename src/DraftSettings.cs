/*
 * Static draft configuration shared across scenes: the ordered phase list, one PlayerMoves record
 * per player that draft results are written into, and the scene to load after the draft.
 */
using UnityEngine;
using System.Collections.Generic;

public class DraftSettings  {
	
	public static List<string> draftCommands = new List<string>{"Ban","Pick","Pick"};

	public static Dictionary<PlayerNumber,PlayerMoves> allMoves = new Dictionary<PlayerNumber,PlayerMoves>{
		{PlayerNumber.PlayerOne, new PlayerMoves()},
		{PlayerNumber.PlayerTwo, new PlayerMoves()}, 
		{PlayerNumber.PlayerThree, new PlayerMoves()},
		{PlayerNumber.PlayerFour, new PlayerMoves()}
	};
	public static string levelToLoadWhenFinished = "Classic";
}
public class PlayerMoves{
	public string move1;
	public string move2;
	public string move3;
	public string move4;
}
