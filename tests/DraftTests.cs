/*
 * Builds draft screens out of bare GameObjects and drives them with taps on player pads, reading
 * whose turn it is from the digit in the screen's instruction or tip text. BanPickDraft lays out a
 * linked icon grid with a special icon and four player regions; InLevelDraft creates four inactive
 * players and a DraftScreen with 13 menu lines. The tests check phase text, turn order, pool
 * contents, rumble on the current pad, and which moves end up in DraftSettings.allMoves or on the
 * players. GameSettings flags are set before a builder runs its first frame.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class DraftTests : GameTest
{
	/// <summary>
	/// The screen built by BanPickDraft, read by Current and Steer.
	/// </summary>
	DraftScreenPointerControl draft;

	/// <summary>The ban/pick draft level: 20 icons in rows of five, the special icon left of the first.</summary>
	void BanPickDraft()
	{
		draft = new GameObject("Draft").AddComponent<DraftScreenPointerControl>();
		draft.speed = 1000;
		// Icon i sits at column i % 5 and row i / 5, two units apart, with rows going down. For
		// example, icon 7 is at (4, -2, 0).
		for (int i = 0; i < 20; i++) draft.allIcons.Add(Icon(new Vector3(i % 5 * 2, -(i / 5) * 2, 0)));
		for (int i = 0; i < 20; i++)
		{
			// Only neighbours inside the grid are linked, so edge icons have no link off the grid.
			// For example, icon 5 has no left but its up is icon 0.
			if (i % 5 > 0) draft.allIcons[i].left = draft.allIcons[i - 1];
			if (i % 5 < 4) draft.allIcons[i].right = draft.allIcons[i + 1];
			if (i >= 5) draft.allIcons[i].up = draft.allIcons[i - 5];
			if (i < 15) draft.allIcons[i].down = draft.allIcons[i + 5];
		}
		// The special icon sits two units left of icon 0 and is linked as its left neighbour. One
		// Steer("Left") from icon 0 therefore lands on it.
		draft.specialIcon = Icon(new Vector3(-2, 0, 0));
		draft.specialIcon.right = draft.allIcons[0];
		draft.allIcons[0].left = draft.specialIcon;
		// The pointer starts on icon 0, whose move the tests read as Entomb.
		draft.currentIcon = draft.allIcons[0];
		draft.pointer = new GameObject("Pointer").transform;
		draft.glow = new GameObject("Glow").transform;
		draft.glow.gameObject.AddComponent<MeshRenderer>();
		draft.mainArt = new GameObject("Art").AddComponent<MeshRenderer>();
		draft.moveName = new GameObject("Name").AddComponent<TextMesh>();
		draft.moveDescription = new GameObject("Description").AddComponent<TextMesh>();
		draft.draftInstruction = new GameObject("Instruction").AddComponent<TextMesh>();
		draft.draftInfo = new GameObject("Info").AddComponent<TextMesh>();
		draft.player1 = Region(PlayerNumber.PlayerOne);
		draft.player2 = Region(PlayerNumber.PlayerTwo);
		draft.player3 = Region(PlayerNumber.PlayerThree);
		draft.player4 = Region(PlayerNumber.PlayerFour);
		Engine.Frame(Dt);
	}

	static MenuFlow Icon(Vector3 position)
	{
		GameObject icon = new GameObject("Icon");
		icon.transform.position = position;
		icon.AddComponent<MeshRenderer>();
		return icon.AddComponent<MenuFlow>();
	}

	static PlayerRegion Region(PlayerNumber number)
	{
		PlayerRegion region = new GameObject("Region").AddComponent<PlayerRegion>();
		region.playerNumber = number;
		// Each region gets two move icons, one per pick slot.
		for (int i = 0; i < 2; i++) region.moveIcons.Add(new GameObject("Move Icon").AddComponent<MeshRenderer>().transform);
		return region;
	}

	/// <summary>The pad of the player whose turn the instruction text names.</summary>
	PlayerIndex Current()
	{
		// In text such as "Player 2 Bans." the digit is at index 7. Subtracting '1' maps '1'
		// through '4' to PlayerIndex.One through Four.
		return (PlayerIndex)(draft.draftInstruction.text[7] - '1');
	}

	/// <summary>The current player pushes the pointer one icon that way.</summary>
	void Steer(string direction)
	{
		PlayerIndex pad = Current();
		Scene.Pad(pad, direction);
		// The direction is held for three frames and then released for one, so each call moves the
		// pointer one icon.
		Frames(3);
		Scene.Pad(pad);
		Engine.Frame(Dt);
	}

	[Fact]
	public void TwoPlayersBanThenPickIntoBothSlots()
	{
		GameSettings.p1 = GameSettings.p2 = true;
		DraftSettings.levelToLoadWhenFinished = "Ballroom";
		BanPickDraft();
		PlayerIndex first = Current();
		Assert.EndsWith("Bans.", draft.draftInstruction.text);
		Assert.Equal("Entomb", draft.moveName.text);
		Assert.Contains("Phases:   Ban   Pick   Pick", draft.draftInfo.text);
		Tap(first, "A");
		// The first player's ban removes icon 0 from the pool.
		Assert.False(draft.allIcons[0].inPool);
		PlayerIndex second = Current();
		Assert.NotEqual(first, second);
		// The second player steers onto the special icon, which reads Skip Ban during the ban
		// phase, and skips.
		Steer("Left");
		Assert.Equal("Skip Ban", draft.moveName.text);
		Tap(second, "A");
		Assert.EndsWith("Picks.", draft.draftInstruction.text);
		// The pick phase starts with the player who banned first. The pointer is still on the
		// special icon, which now reads Random.
		Assert.Equal(first, Current());
		Engine.Frame(Dt);
		Assert.Equal("Random", draft.moveName.text);

		Steer("Right");
		Tap(first, "A");
		Assert.Equal(first, Current());
		Steer("Right");
		Tap(first, "A");
		Steer("Right");
		Tap(second, "A");
		Assert.Equal(first, Current());
		Tap(first, "A");
		Assert.Equal(first, Current());
		Steer("Right");
		Tap(first, "A");
		Assert.Equal(first, Current());
		Tap(first, "B");
		// Four Lefts bring the pointer back to the special icon, so the second player's last pick
		// is random. That is why their second move is only checked against a set of candidates.
		for (int i = 0; i < 4; i++) Steer("Left");
		Tap(second, "B");

		// PlayerIndex is cast to PlayerNumber by position, One to PlayerOne and so on.
		PlayerMoves firstMoves = DraftSettings.allMoves[(PlayerNumber)first], secondMoves = DraftSettings.allMoves[(PlayerNumber)second];
		Assert.Equal("Shockwave", firstMoves.move1);
		Assert.Equal("Blink", firstMoves.move2);
		Assert.Equal("Boomerang", secondMoves.move1);
		Assert.Contains(secondMoves.move2, new[] { "Fireball", "SwarmMissiles", "Ignite", "AimedShot", "StackingShot", "Barrier" });
		// Once every slot is filled, the draft loads the level named in levelToLoadWhenFinished.
		Assert.Equal("Ballroom", Application.loadedLevelName);
	}

	[Fact]
	public void ThreePlayersSkipTheBanRound()
	{
		GameSettings.p1 = GameSettings.p2 = GameSettings.p4 = true;
		BanPickDraft();
		// With three players there is no ban phase. The info names only the players switched on,
		// so it lists Player 4 but not Player 3.
		Assert.EndsWith("Picks.", draft.draftInstruction.text);
		Assert.Contains("Phases:   Pick   Pick", draft.draftInfo.text);
		Assert.Contains("Player 4", draft.draftInfo.text);
		Assert.DoesNotContain("Player 3", draft.draftInfo.text);
	}

	[Fact]
	public void DuplicatesKeepAPickedMoveInThePool()
	{
		GameSettings.p1 = GameSettings.p2 = GameSettings.p3 = GameSettings.allowDuplicates = true;
		BanPickDraft();
		PlayerIndex first = Current();
		Tap(first, "A");
		PlayerIndex second = Current();
		Assert.NotEqual(first, second);
		// With duplicates allowed, the second player picks the same icon 0, the turn moves on to a
		// third player, and icon 0 stays in the pool.
		Tap(second, "A");
		Assert.NotEqual(second, Current());
		Assert.True(draft.allIcons[0].inPool);
	}

	DraftScreen InLevelDraft(int players)
	{
		GameObject[] objects = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Players stand at x = 0, 3, 6 and 9 with both slots cleared and start inactive; only
			// the draft switches them on.
			objects[i] = Scene.Player((PlayerNumber)i, new Vector3(i * 3, 0, 0));
			objects[i].GetComponent<PlayerAttack>().attack1Name = objects[i].GetComponent<PlayerAttack>().attack2Name = "NONE";
			objects[i].SetActive(false);
		}
		GameSettings.p1 = true;
		GameSettings.p2 = players > 1;
		GameSettings.p3 = players > 2;
		GameSettings.p4 = players > 3;
		// The rumble object is needed for the vibration checks on the current player's pad.
		new GameObject("Rumble").AddComponent<RumbleCurrentPlayer>();
		DraftScreen screen = new GameObject("Draft").AddComponent<DraftScreen>();
		screen.enabled = true;
		screen.player1 = objects[0];
		screen.player2 = objects[1];
		screen.player3 = objects[2];
		screen.player4 = objects[3];
		screen.tipText = Lines(1)[0];
		screen.menuTextLines.AddRange(Lines(13));
		Engine.Frame(Dt);
		return screen;
	}

	static PlayerIndex Current(DraftScreen screen)
	{
		// Reads the same index-7 digit, this time from the tip text.
		return (PlayerIndex)(screen.tipText.text[7] - '1');
	}

	[Fact]
	public void InLevelDraftPicksReachThePlayersItSwitchesOn()
	{
		DraftScreen screen = InLevelDraft(2);
		PlayerIndex first = Current(screen), second = first == PlayerIndex.One ? PlayerIndex.Two : PlayerIndex.One;
		// Only the pad whose turn it is vibrates, at (0.3, 0.1).
		Assert.Equal(new[] { 0.3f, 0.1f }, GamePad.GetVibration(first));
		Assert.Equal(new[] { 0f, 0f }, GamePad.GetVibration(second));
		Assert.Equal("> Line Shot", screen.menuTextLines[0].text);
		Assert.Equal("", screen.menuTextLines[6].text);
		Tap(first, "A");
		// A picked move's line takes the picker's player colour.
		Assert.Equal(PlayerNumberOperations.GetColor((PlayerNumber)first), screen.menuTextLines[0].color);
		Tap(second, "A");
		// The second player's A on the already taken Line Shot is refused, so the turn stays with
		// them.
		Assert.Equal(second, Current(screen));
		Tap(second, "Down");
		Tap(second, "A");
		Tap(first, "B");
		Tap(first, "Down");
		Tap(first, "B");
		Tap(second, "Down");
		Tap(second, "B");
		// After the last pick the draft object is switched off, and only players that are switched
		// on become active, so player 3 stays off.
		Assert.False(screen.gameObject.activeSelf);
		GameObject firstPlayer = first == PlayerIndex.One ? screen.player1 : screen.player2;
		GameObject secondPlayer = first == PlayerIndex.One ? screen.player2 : screen.player1;
		Assert.True(firstPlayer.activeSelf);
		Assert.False(screen.player3.activeSelf);
		// The picked moves are written into PlayerAttack one frame after the draft closes.
		Engine.Frame(Dt);
		Assert.Equal("LineShot", firstPlayer.GetComponent<PlayerAttack>().attack1Name);
		Assert.Equal("Boomerang", firstPlayer.GetComponent<PlayerAttack>().attack2Name);
		Assert.Equal("Shockwave", secondPlayer.GetComponent<PlayerAttack>().attack1Name);
		Assert.Equal("Blink", secondPlayer.GetComponent<PlayerAttack>().attack2Name);
	}

	[Fact]
	public void HoldingStartFightsWithThisDraftsPicksOnly()
	{
		// Every stored entry is preset to Bomb, so a Bomb turning up would show that old picks
		// leaked into this draft.
		foreach (PlayerMoves moves in DraftSettings.allMoves.Values) moves.move1 = moves.move2 = "Bomb";
		DraftScreen screen = InLevelDraft(2);
		PlayerIndex first = Current(screen);
		Tap(first, "A");
		Scene.Pad(PlayerIndex.One, "Start");
		Scene.Pad(PlayerIndex.Two, "Start");
		// Holding Start on both pads for two frames ends the draft early. The one pick made is
		// kept, and every other slot stays NONE.
		Frames(2);
		PlayerAttack picker = (first == PlayerIndex.One ? screen.player1 : screen.player2).GetComponent<PlayerAttack>();
		PlayerAttack other = (first == PlayerIndex.One ? screen.player2 : screen.player1).GetComponent<PlayerAttack>();
		Assert.Equal(new[] { "LineShot", "NONE", "NONE", "NONE" }, new[] { picker.attack1Name, picker.attack2Name, other.attack1Name, other.attack2Name });
	}

	/// <summary>Every turn, the current player picks the first move into their first empty slot.</summary>
	List<PlayerIndex> PickOrder(DraftScreen screen, int turns)
	{
		List<PlayerIndex> order = new List<PlayerIndex>();
		for (int i = 0; i < turns; i++)
		{
			PlayerIndex pad = Current(screen);
			Assert.Equal(new[] { 0.3f, 0.1f }, GamePad.GetVibration(pad));
			order.Add(pad);
			// The pad index selects the matching player. A fills the first slot while it is still
			// NONE, and B fills the second.
			GameObject player = new[] { screen.player1, screen.player2, screen.player3, screen.player4 }[(int)pad];
			Tap(pad, player.GetComponent<PlayerAttack>().attack1Name == "NONE" ? "A" : "B");
		}
		return order;
	}

	[Fact]
	public void SnakeOrderRepeatsThePlayerAtEachEnd()
	{
		// experimentalFeature3 switches on the order that reverses at each end. For example, if
		// the first four picks are 3, 1, 4, 2, the next four are 2, 4, 1, 3.
		GameSettings.experimentalFeature3 = GameSettings.allowDuplicates = true;
		List<PlayerIndex> order = PickOrder(InLevelDraft(4), 8);
		Assert.Equal(4, new HashSet<PlayerIndex>(order.GetRange(0, 4)).Count);
		for (int i = 0; i < 4; i++) Assert.Equal(order[i], order[7 - i]);
	}

	[Fact]
	public void PlainOrderGoesRoundFromOneToFour()
	{
		GameSettings.allowDuplicates = true;
		List<PlayerIndex> order = PickOrder(InLevelDraft(3), 6);
		// Each pick goes to the next pad in turn, wrapping after three. For example, Two (1) is
		// followed by Three (2) and then One (0).
		for (int i = 1; i < 6; i++) Assert.Equal(((int)order[i - 1] + 1) % 3, (int)order[i]);
	}

	[Fact]
	public void DevFeaturesAddMovesAndARangedStageGreysMelee()
	{
		GameSettings.experimentalFeature1 = true;
		DraftScreen screen = InLevelDraft(2);
		// With experimentalFeature1 on, the thirteenth menu line lists Barrier.
		Assert.Equal("  Barrier", screen.menuTextLines[12].text);
		Object.Destroy(screen.gameObject);
		Engine.Frame(Dt);
		DraftScreen ranged = new GameObject("Ranged Draft").AddComponent<DraftScreen>();
		ranged.rangedOnlyStage = true;
		ranged.enabled = true;
		ranged.player1 = screen.player1;
		ranged.player2 = screen.player2;
		ranged.tipText = Lines(1)[0];
		ranged.menuTextLines.AddRange(Lines(13));
		Engine.Frame(Dt);
		Assert.Equal(Color.grey, ranged.menuTextLines[3].color);
		Assert.Equal(Color.grey, ranged.menuTextLines[6].color);
		Assert.Equal(Color.white, ranged.menuTextLines[7].color);
	}
}
