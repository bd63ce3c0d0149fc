using System;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new session: the engine emptied but for the SystemGlobals object, which
/// the game starts once (InputSystem fills static maps once), the pads released, the game's
/// settings at their defaults, and the placeholder prefabs registered.
/// </summary>
public abstract class GameTest
{
	static GameObject systemGlobals;
	protected const float Dt = 1f / 60;

	protected GameTest()
	{
		Engine.Reset(systemGlobals);
		GamePad.Reset();
		if (systemGlobals == null) systemGlobals = Scene.SystemGlobals();
		else foreach (PlayerIndex pad in Enum.GetValues(typeof(PlayerIndex)))
			systemGlobals.GetComponent<InputSystem>().GeneratePlayerControls(pad, 1, false, true, false, false, false, false);
		GameSettings.p1 = GameSettings.p2 = GameSettings.p3 = GameSettings.p4 = false;
		GameSettings.allowDuplicates = GameSettings.experimentalFeature1 = GameSettings.experimentalFeature3 = false;
		GameSettings.experimentalFeature2 = true;
		GameSettings.lives = 3;
		DraftSettings.levelToLoadWhenFinished = "Classic";
		foreach (PlayerMoves moves in DraftSettings.allMoves.Values)
		{
			moves.move1 = moves.move2 = "NONE";
			moves.move3 = moves.move4 = "DISABLED";
		}
		MatchEventLog.Clear();
		RumbleCurrentPlayer.SetActivePlayer("");
		Scene.RegisterPrefabs();
		Frames(2);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame(Dt);
	}

	protected static GUIText[] Lines(int count)
	{
		GUIText[] lines = new GUIText[count];
		for (int i = 0; i < count; i++) lines[i] = new GameObject("Line " + i).AddComponent<GUIText>();
		return lines;
	}

	/// <summary>Holds the buttons on the pad for one frame, then lets go for one.</summary>
	protected static void Tap(PlayerIndex pad, params string[] buttons)
	{
		Scene.Pad(pad, buttons);
		Engine.Frame(Dt);
		Scene.Pad(pad);
		Engine.Frame(Dt);
	}
}
