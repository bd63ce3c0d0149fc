// The start: one match played through the game's own classes, with this program as the host.
// Player 1 turns to player 2 and fires Line Shot until player 2 has lost every life; the program
// sends the trigger and landing messages a physics engine would, then builds the end screen when
// the game asks for it and prints what the game wrote there.
using System;
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using Object = UnityEngine.Object;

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

		HashSet<Tuple<Object, Object>> hits = new HashSet<Tuple<Object, Object>>();
		for (int frame = 0; frame < 60 * 120 && Application.loadedLevelName != "EndScreen"; frame++)
		{
			// Player 1 tilts right for two frames to face player 2, then taps A every other frame.
			if (frame < 2) Scene.Pad(PlayerIndex.One, new Vector2(0.5f, 0), Vector2.zero);
			else if (frame % 2 == 0) Scene.Pad(PlayerIndex.One, "A");
			else Scene.Pad(PlayerIndex.One);
			Engine.Frame(1f / 60);
			Physics(players, hits);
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

	/// <summary>What the physics engine would do: land the players on the floor and report each missile's first touch.</summary>
	static void Physics(GameObject[] players, HashSet<Tuple<Object, Object>> hits)
	{
		foreach (GameObject player in players)
		{
			if (player.transform.position.y < 0)
			{
				player.transform.position = new Vector3(player.transform.position.x, 0, 0);
				player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = player.collider, moveDirection = Vector3.down });
			}
			foreach (MissileHost missile in (MissileHost[])Object.FindObjectsOfType(typeof(MissileHost)))
				if (player.collider.enabled && Vector3.Distance(missile.transform.position, player.transform.position) < 1 && hits.Add(Tuple.Create<Object, Object>(missile, player)))
					missile.SendMessage("OnTriggerEnter", player.collider);
		}
	}
}
