/*
 * Drives InputSystem and its sources with fake pad and engine-axis states and checks what each
 * named action reports after a frame. Scene.Pad sets a pad's sticks and held buttons.
 * GetButtonDown and GetButtonUp are true only on the frame the held state changes, so each check
 * follows exactly one Engine.Frame. Some tests build sources by hand on a disabled InputSystem and
 * update them directly; the rest run the controls screen, tester, rumble, movement and sample
 * attack components against Unity Input axes and buttons.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class InputTests : GameTest
{
	[Fact]
	public void PadButtonDrivesPlayerActionWithEdges()
	{
		Scene.Pad(PlayerIndex.One, "A");
		Engine.Frame(Dt);
		// Down is reported on the first frame only, held on every frame, and up on the frame after
		// release.
		Assert.True(InputSystem.GetButtonDown("Player 1 Attack 1"));
		Assert.True(InputSystem.GetButton("Player 1 Attack 1"));
		Engine.Frame(Dt);
		Assert.False(InputSystem.GetButtonDown("Player 1 Attack 1"));
		Assert.True(InputSystem.GetButton("Player 1 Attack 1"));
		Scene.Pad(PlayerIndex.One);
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonUp("Player 1 Attack 1"));
		Assert.False(InputSystem.GetButton("Player 1 Attack 1"));
	}

	PlayerControlsScreen ControlsScreen(string playerNumber)
	{
		// The name carries a trailing space, and action names are built by appending to it, for
		// example "Player 2 Move".
		PlayerControlsScreen screen = new GameObject(playerNumber + "Controls").AddComponent<PlayerControlsScreen>();
		screen.playerNumber = playerNumber;
		screen.menuTextLines.AddRange(Lines(9));
		return screen;
	}

	[Fact]
	public void ControlSettingsRebuildOnlyThatPlayersActions()
	{
		GameSettings.p1 = GameSettings.p2 = true;
		PlayerControlsScreen screen1 = ControlsScreen("Player 1 "), screen2 = ControlsScreen("Player 2 ");
		Engine.Frame(Dt);
		Assert.Equal(">Both Sticks Move/Aim (Traditional)", screen1.menuTextLines[1].text);
		foreach (PlayerIndex pad in new[] { PlayerIndex.One, PlayerIndex.Two })
		{
			Tap(pad, "A");
			for (int i = 0; i < 7; i++) Tap(pad, "Down");
			Tap(pad, "A");
		}
		Assert.Equal("Left Stick Moves, Right Stick Aims", screen2.menuTextLines[1].text);
		Assert.Equal(">Apply Settings", screen2.menuTextLines[8].text);

		// Player 1's pad input must not leak into player 2's actions. After applying, player 2
		// moves only with the left stick and aims only with the right.
		Scene.Pad(PlayerIndex.One, new Vector2(-1, 0), new Vector2(0, -1));
		Scene.Pad(PlayerIndex.Two, Vector2.zero, new Vector2(0, 1));
		Engine.Frame(Dt);
		Assert.Equal(Vector2.zero, InputSystem.GetVector("Player 2 Move"));
		Assert.Equal(new Vector2(0, 1), InputSystem.GetVector("Player 2 Aim"));
		Scene.Pad(PlayerIndex.Two, new Vector2(1, 0), Vector2.zero);
		Engine.Frame(Dt);
		Assert.Equal(new Vector2(1, 0), InputSystem.GetVector("Player 2 Move"));
		Assert.Equal(Vector2.zero, InputSystem.GetVector("Player 2 Aim"));

		foreach (PlayerIndex pad in new[] { PlayerIndex.One, PlayerIndex.Two })
		{
			// Rebuilding a player's actions keeps the shared Menu In action working for both pads.
			Scene.Pad(pad, "A");
			Engine.Frame(Dt);
			Assert.True(InputSystem.GetButtonDown("Menu In"));
			Scene.Pad(pad);
			Engine.Frame(Dt);
		}
	}

	[Fact]
	public void FlickDirectionFollowsTheThresholdSign()
	{
		// -0.95 is past the flick threshold and counts as Down, for both player 3 and the shared
		// Menu Down. -0.97 is still held, so there is no new edge; -0.5 releases it, and +0.95
		// flicks Up instead.
		Scene.Pad(PlayerIndex.Three, new Vector2(0, -0.95f), Vector2.zero);
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonDown("Player 3 Menu Down"));
		Assert.False(InputSystem.GetButton("Player 3 Menu Up"));
		Assert.True(InputSystem.GetButtonDown("Menu Down"));
		Scene.Pad(PlayerIndex.Three, new Vector2(0, -0.97f), Vector2.zero);
		Engine.Frame(Dt);
		Assert.False(InputSystem.GetButtonDown("Player 3 Menu Down"));
		Scene.Pad(PlayerIndex.Three, new Vector2(0, -0.5f), Vector2.zero);
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonUp("Player 3 Menu Down"));
		Scene.Pad(PlayerIndex.Three, new Vector2(0, 0.95f), Vector2.zero);
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonDown("Player 3 Menu Up"));
	}

	[Fact]
	public void SticksScaleBetweenDeadZoneAndCap()
	{
		// The test expects 0.45 to be scaled to 0.5, 0.05 to fall inside the dead zone and give
		// zero, and 0.9 to reach the cap of 1.
		Scene.Pad(PlayerIndex.One, new Vector2(0.45f, 0), Vector2.zero);
		Engine.Frame(Dt);
		Assert.Equal(0.5f, InputSystem.GetVector("Player 1 Move").x, 3);
		Scene.Pad(PlayerIndex.One, new Vector2(0.05f, 0), Vector2.zero);
		Engine.Frame(Dt);
		Assert.Equal(Vector2.zero, InputSystem.GetVector("Player 1 Move"));
		Scene.Pad(PlayerIndex.One, new Vector2(0.9f, 0), Vector2.zero);
		Engine.Frame(Dt);
		Assert.Equal(new Vector2(1, 0), InputSystem.GetVector("Player 1 Move"));
	}

	[Fact]
	public void RankedListsTakeTheLastStickAndTriggersMuteTheirSticks()
	{
		// With both sticks pushed, Move takes the right stick, the last one in its list. Holding
		// LT mutes that stick for Move, so the left stick's (1, 0) wins while Aim keeps the right.
		Scene.Pad(PlayerIndex.One, new Vector2(1, 0), new Vector2(0, 1));
		Engine.Frame(Dt);
		Assert.Equal(new Vector2(0, 1), InputSystem.GetVector("Player 1 Move"));
		Scene.Pad(PlayerIndex.One, new Vector2(1, 0), new Vector2(0, 1), "LT");
		Engine.Frame(Dt);
		Assert.Equal(new Vector2(1, 0), InputSystem.GetVector("Player 1 Move"));
		Assert.Equal(new Vector2(0, 1), InputSystem.GetVector("Player 1 Aim"));
		// Pressing d-pad Up and Right together gives a Drift of (1, 1) / √2, so y is about 0.7071.
		Scene.Pad(PlayerIndex.One, "Up", "Right");
		Engine.Frame(Dt);
		Assert.Equal(new Vector2(1, 0), InputSystem.GetVector("Player 1 Move"));
		Assert.Equal(0.7071f, InputSystem.GetVector("Player 1 Drift").y, 3);
	}

	[Fact]
	public void UnrankedListTakesTheLargestStick()
	{
		InputSystem host = new GameObject("Spare Input").AddComponent<InputSystem>();
		host.enabled = false;
		// The sources attach to a host InputSystem that is kept disabled. The list is built with
		// false, so it picks the larger stick: left at 1 beats right at 0.5.
		XInputAnalogStickInfoSource left = new XInputAnalogStickInfoSource(host, PlayerIndex.One, null, "Left", 0.1f, 1f);
		XInputAnalogStickInfoSource right = new XInputAnalogStickInfoSource(host, PlayerIndex.One, null, "Right", 0.1f, 1f);
		XInputStickListInfoSource list = new XInputStickListInfoSource(host, PlayerIndex.One, false, left, right);
		GamePadState state = new GamePadState();
		state.ThumbSticks.Left = new StickValue(1, 0);
		state.ThumbSticks.Right = new StickValue(0, 0.5f);
		// Each source in the host's XInputs is updated with the state before the list's Position
		// is read.
		foreach (XInputSource source in host.XInputs) source.Update(state);
		Assert.Equal(new Vector2(1, 0), list.Position);
	}

	[Fact]
	public void UnityInputWrapperBuildsAPadFromEngineAxes()
	{
		UnityEngine.Input.SetButton("Player 2 Attack 1", true);
		UnityEngine.Input.SetAxis("Player 2 Horizontal", -0.5f);
		// A negative Triggers axis turns into a positive rightTrigger: -0.7 gives 0.7. That value
		// is past the flick source's 0.5 threshold, so the trigger reads as pressed.
		UnityEngine.Input.SetAxis("Player 2 Triggers", -0.7f);
		UnityPadState pad = UnityInputWrapper.GetPadState("Player 2 ");
		Assert.True(pad.a);
		Assert.Equal(-0.5f, pad.leftHorizontal);
		Assert.Equal(0.7f, pad.rightTrigger, 3);
		InputSystem host = new GameObject("Spare Input").AddComponent<InputSystem>();
		host.enabled = false;
		XInputButtonInfoSource a = new XInputButtonInfoSource(host, PlayerIndex.Two, "A");
		XInputFlickInfoSource trigger = new XInputFlickInfoSource(host, PlayerIndex.Two, "RightTrigger", 0.5f);
		a.Update(pad);
		trigger.Update(pad);
		Assert.True(a.Pressed);
		Assert.True(trigger.Pressed);
	}

	[Fact]
	public void InputTesterLogsEngineInput()
	{
		new GameObject("Tester").AddComponent<InputTester>();
		UnityEngine.Input.SetButton("Player 1 Attack 1", true);
		UnityEngine.Input.SetAxis("Player 3 Triggers", 0.25f);
		Debug.messages.Clear();
		Engine.Frame(Dt);
		// The tester logs four attack button states and then four Triggers axes each frame. Player
		// 1's button shows True, and player 3's 0.25 is the seventh entry.
		Assert.Equal(new[] { "True", "False", "False", "False", "0", "0", "0.25", "0" }, Debug.messages.ToArray());
	}

	[Fact]
	public void OnlyTheActivePlayersPadRumbles()
	{
		GameObject rumble = new GameObject("Rumble");
		rumble.AddComponent<RumbleCurrentPlayer>();
		RumbleCurrentPlayer.SetActivePlayer("Player 2 ");
		Engine.Frame(Dt);
		Assert.Equal(new[] { 0.3f, 0.1f }, GamePad.GetVibration(PlayerIndex.Two));
		Assert.Equal(new[] { 0f, 0f }, GamePad.GetVibration(PlayerIndex.One));
		// Destroying the component stops player 2's vibration and clears its player2 flag.
		Object.Destroy(rumble);
		Engine.Frame(Dt);
		Assert.Equal(new[] { 0f, 0f }, GamePad.GetVibration(PlayerIndex.Two));
		Assert.False(RumbleCurrentPlayer.player2);
	}

	[Fact]
	public void ReworkedMovementRunsAndJumpsFromEngineInput()
	{
		GameObject body = new GameObject("Body");
		body.AddComponent<CharacterController>();
		ReworkedPlayerMovement movement = body.AddComponent<ReworkedPlayerMovement>();
		movement.timeToMaxSpeed = movement.timeToStop = movement.airTimeToMaxSpeed = movement.airTimeToStop = 0.5f;
		movement.maxVelocity = 6;
		movement.gravity = 10;
		movement.terminalVelocity = 20;
		movement.jumpStrength = 8;
		movement.horizontalDeadZone = 0.2f;
		movement.tapJumpThreshold = 0.8f;
		// One frame runs before any input is set. Holding right for 30 frames turns the body to
		// face right and carries it to about x = 1.55.
		Engine.Frame(Dt);
		UnityEngine.Input.SetAxis("Player 1 Horizontal", 1);
		Frames(30);
		Assert.True(movement.Facing);
		Assert.Equal(1.55f, body.transform.position.x, 2);
		UnityEngine.Input.SetButton("Player 1 Jump", true);
		float before = body.transform.position.y;
		Frames(5);
		Assert.True(body.transform.position.y > before);
	}

	[Fact]
	public void ReworkedMovementOffALedgeAirJumpsAndFallsAgain()
	{
		ReworkedPlayerMovement movement = new GameObject("Body").AddComponent<ReworkedPlayerMovement>();
		movement.gameObject.AddComponent<CharacterController>();
		movement.gravity = 10;
		movement.terminalVelocity = movement.specialFallVelocity = 20;
		movement.jumpStrength = movement.airJumpStrength = 8;
		movement.airJumpCount = 2;
		movement.crashThreshold = 0.5f;
		movement.tapJumpThreshold = 0.8f;
		Transform body = movement.transform;
		Frames(2);
		// Two frames at the origin run first. The body is then lifted to y = 20 and starts
		// falling, and pressing jump in mid-air does not bring it back above 20.
		body.position = new Vector3(0, 20, 0);
		Engine.Frame(Dt);
		UnityEngine.Input.SetButton("Player 1 Jump", true);
		Engine.Frame(Dt);
		Assert.True(body.position.y < 20);
		UnityEngine.Input.SetAxis("Player 1 Vertical", 1);
		Engine.Frame(Dt);
		float height = body.position.y;
		// With Vertical held up, the body still ends lower 120 frames later.
		Frames(120);
		Assert.True(body.position.y < height);
	}

	[Fact]
	public void SampleAttackLayerHearsPlayerOneAttackButton()
	{
		// The attack list is cleared before the init script runs. The layer then logs Button Down
		// on the press frame and Button Up on the release frame.
		MasterAttackList.Attacks.Clear();
		new GameObject("Init").AddComponent<TemporaryHardcodedInitializationScript>();
		new GameObject("Layer").AddComponent<PlayerAttackInputLayer>().AttackNameA = "SampleAttack";
		UnityEngine.Input.SetButton("Player 1 Attack 1", true);
		Engine.Frame(Dt);
		UnityEngine.Input.SetButton("Player 1 Attack 1", false);
		Engine.Frame(Dt);
		Assert.Equal(new[] { "Button Down", "Button Up" }, Debug.messages.ToArray());
	}
}
