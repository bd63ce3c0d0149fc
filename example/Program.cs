// The start: one match played through the game's own classes, with this program as the host.
// Player 1 turns to player 2 and fires Line Shot until player 2 has lost every life; the program
// sends the trigger and landing messages a physics engine would, then builds the end screen when
// the game asks for it and prints what the game wrote there.
using System;
using UnityEngine;
using XInputDotNetPure;

static class Program
{
	static void Main()
	{
		Scene.SystemGlobals();
		Scene.RegisterPrefabs();
		GameSettings.p1 = GameSettings.p2 = true;
		DraftSettings.allMoves[PlayerNumber.PlayerOne].move1 = "LineShot";
		DraftSettings.allMoves[PlayerNumber.PlayerOne].move2 = "Boomerang";
		DraftSettings.allMoves[PlayerNumber.PlayerTwo].move1 = "Shockwave";
		DraftSettings.allMoves[PlayerNumber.PlayerTwo].move2 = "Bomb";
		GameObject[] players = { Scene.Player(PlayerNumber.PlayerOne, new Vector3(-6, 0, 0)), Scene.Player(PlayerNumber.PlayerTwo, new Vector3(6, 0, 0)) };
		EndGameController endGame = new GameObject("Match").AddComponent<EndGameController>();
		endGame.player1 = players[0].GetComponent<PlayerReset>();
		endGame.player2 = players[1].GetComponent<PlayerReset>();

		for (int frame = 0; frame < 60 * 120 && Application.loadedLevelName != "EndScreen"; frame++)
		{
			// Player 1 tilts right for two frames to face player 2, then taps A every other frame.
			if (frame < 2) Scene.Pad(PlayerIndex.One, new Vector2(0.5f, 0), Vector2.zero);
			else if (frame % 2 == 0) Scene.Pad(PlayerIndex.One, "A");
			else Scene.Pad(PlayerIndex.One);
			Engine.Frame(1f / 60);
			Scene.Physics(players);
		}
		if (Application.loadedLevelName != "EndScreen")
		{
			Console.WriteLine("The match did not end.");
			Environment.Exit(1);
		}
		EndScreenController end = Scene.EndScreen();
		Engine.Frame(1f / 60);
		Console.WriteLine(end.winner.text);
		Console.WriteLine(end.player1.text);
		Console.WriteLine(end.player2.text);
	}
}
