/*
 * Drives the menus and front-end screens with pad taps and checks their text lines, the
 * GameSettings flags and the level name that Application reports as loaded. Menu builds an enabled
 * screen of any MenuScreen type with the asked number of text lines, and Texts reads those lines
 * back. The cursor row is drawn with "> " and the others with two spaces. Screens fill their lines
 * on their first frame, so tests run one frame before reading them.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Enabled explicitly so the menu acts on input from the start. Its lines come from the base
	/// class's Lines helper.
	/// </summary>
	static T Menu<T>(int lines) where T : MenuScreen
	{
		T menu = new GameObject(typeof(T).Name).AddComponent<T>();
		menu.enabled = true;
		menu.menuTextLines.AddRange(Lines(lines));
		return menu;
	}

	static string[] Texts(MenuScreen menu)
	{
		return menu.menuTextLines.ConvertAll(line => line.text).ToArray();
	}

	[Fact]
	public void TitleFlashesAndAnyStartLoadsMainMenu()
	{
		new GameObject("Title").AddComponent<StartToLoadMainMenu>();
		GameObject prompt = new GameObject("Press Start");
		prompt.AddComponent<MeshRenderer>();
		StartFlasher flasher = prompt.AddComponent<StartFlasher>();
		// Thirty steps make half a second. So 27 frames fall in the 0.5 s on-phase, 39 in the 0.25
		// s off-phase that ends at 45, and 54 in the next on-phase.
		flasher.on = 0.5f;
		flasher.off = 0.25f;
		Frames(27);
		Assert.True(prompt.renderer.enabled);
		Frames(12);
		Assert.False(prompt.renderer.enabled);
		Frames(15);
		Assert.True(prompt.renderer.enabled);
		// Start from any pad, here player 3's, loads the main menu.
		Tap(PlayerIndex.Three, "Start");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuMovesTheCursorAndLoadsTheChosenLevel()
	{
		MainMenu menu = Menu<MainMenu>(4);
		Engine.Frame(Dt);
		Assert.Equal(new[] { "> Start Match", "  Tutorial", "  Settings", "  Quit" }, Texts(menu));
		// Up on the first row does not wrap to Quit, so two Downs land on Settings, row 2.
		Tap(PlayerIndex.One, "Up");
		Tap(PlayerIndex.One, "Down");
		Tap(PlayerIndex.One, "Down");
		Assert.Equal("> Settings", menu.menuTextLines[2].text);
		// Any player's A picks the row under the cursor.
		Tap(PlayerIndex.Two, "A");
		Assert.Equal("Settings", Application.loadedLevelName);
	}

	[Fact]
	public void MenuRightOpensTheRightNeighbour()
	{
		MenuScreen menu = Menu<MenuScreen>(1);
		menu.left = Menu<MenuScreen>(1);
		menu.right = Menu<MenuScreen>(1);
		menu.left.enabled = menu.right.enabled = false;
		// Right disables this menu and the left one, and enables the right one.
		Tap(PlayerIndex.One, "Right");
		Assert.True(menu.right.enabled);
		Assert.False(menu.enabled || menu.left.enabled);
	}

	[Fact]
	public void JoinScreenTogglesEachPlayerWithStart()
	{
		BuzzInScreen join = new GameObject("Join").AddComponent<BuzzInScreen>();
		join.player1 = Lines(1)[0];
		join.player2 = Lines(1)[0];
		join.player3 = Lines(1)[0];
		join.player4 = Lines(1)[0];
		// Start toggles that player's joined flag and its prompt text, and leaves other players
		// untouched.
		Tap(PlayerIndex.Two, "Start");
		Assert.True(GameSettings.p2);
		Assert.False(GameSettings.p1);
		Assert.Equal("Press Start \nto Leave", join.player2.text);
		Assert.Equal("Press Start \nto Join", join.player1.text);
		Tap(PlayerIndex.Two, "Start");
		Assert.False(GameSettings.p2);
	}

	[Fact]
	public void SettingsRowsChangeTheSettingsAndOpenControls()
	{
		SettingsScreen settings = Menu<SettingsScreen>(4);
		new GameObject("Back").AddComponent<LoadLevelOnB>().levelName = "MainMenu";
		Engine.Frame(Dt);
		Assert.Equal(new[] { "> Allow Duplicates: False", "  Survival Lives: 3", "  Dev Features: False", "  Edit Controls" }, Texts(settings));
		// Each A pokes the row under the cursor: duplicates go on, lives go from 3 to 4 and dev
		// features go on. An enabled dev row turns white.
		Tap(PlayerIndex.One, "A");
		Tap(PlayerIndex.One, "Down");
		Tap(PlayerIndex.One, "A");
		Tap(PlayerIndex.One, "Down");
		Tap(PlayerIndex.One, "A");
		Assert.True(GameSettings.allowDuplicates);
		Assert.Equal(4, GameSettings.lives);
		Assert.True(GameSettings.experimentalFeature1);
		Assert.Equal("> Dev Features: True", settings.menuTextLines[2].text);
		Assert.Equal(Color.white, settings.menuTextLines[2].color);
		Tap(PlayerIndex.One, "Down");
		Tap(PlayerIndex.One, "A");
		Assert.Equal("ControlSettings", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsTheLevelOnB()
	{
		new GameObject("Back").AddComponent<LoadLevelOnB>().levelName = "MainMenu";
		Tap(PlayerIndex.Four, "B");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalLivesStepByOneThenFiveThenTenThenWrap()
	{
		// Lives step by 1 up to 10, by 5 up to 50 and by 10 up to 100, then wrap to 1.
		// Twenty-three pokes from 1 go all the way round.
		SetLivesItem item = new SetLivesItem();
		GameSettings.lives = 1;
		string seen = "";
		for (int i = 0; i < 23; i++)
		{
			item.Poke();
			seen += GameSettings.lives + " ";
		}
		Assert.Equal("2 3 4 5 6 7 8 9 10 15 20 25 30 35 40 45 50 60 70 80 90 100 1 ", seen);
		Assert.Equal("Survival Lives: 1", item.Name());
	}

	[Fact]
	public void ExperimentalItemsToggleDevFeatures()
	{
		// All three item types toggle the same experimentalFeature1 flag, and each shows white
		// only while it is on.
		foreach (SettingsItem item in new SettingsItem[] { new ToggleNewMovesItem(), new ToggleSmashCamSettings(), new ToggleExperimentalSetting("Dev Features: ", 1) })
		{
			GameSettings.experimentalFeature1 = false;
			Assert.NotEqual(Color.white, item.Color());
			item.Poke();
			Assert.True(GameSettings.experimentalFeature1);
			Assert.EndsWith("True", item.Name());
			Assert.Equal(Color.white, item.Color());
		}
	}

	StageSelectScreen StageSelect()
	{
		// The error clip is played on the main camera's audio source, so the camera needs one.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		StageSelectScreen select = Menu<StageSelectScreen>(7);
		select.error = new AudioClip();
		return select;
	}

	[Fact]
	public void StageSelectNeedsTwoPlayersThenStoresTheStageForTheDraft()
	{
		// With only one player joined, A plays the error clip and loads nothing.
		GameSettings.p1 = true;
		StageSelectScreen select = StageSelect();
		Engine.Frame(Dt);
		Assert.Equal("> The Dining Room (Large)", select.menuTextLines[0].text);
		Tap(PlayerIndex.One, "A");
		Assert.Equal(new[] { select.error }, Camera.main.audio.played.ToArray());
		Assert.Equal("", Application.loadedLevelName);
		// Any two joined players will do. The stage's level name is stored for after the draft,
		// and the draft screen loads.
		GameSettings.p3 = true;
		Tap(PlayerIndex.One, "A");
		Assert.Equal("TheDiningRoom", DraftSettings.levelToLoadWhenFinished);
		Assert.Equal("DraftScreen", Application.loadedLevelName);
	}

	[Fact]
	public void DevStagesListSevenAndRandomNeverPicksAnExcludedOne()
	{
		// With dev features on, the list grows to seven rows, with Random first and the Dining
		// Room last. Each of twenty fresh screens picks Random from row 0, and the stored level
		// must be one of the six names below.
		GameSettings.experimentalFeature1 = GameSettings.p1 = GameSettings.p2 = true;
		for (int i = 0; i < 20; i++)
		{
			StageSelectScreen select = StageSelect();
			Engine.Frame(Dt);
			Assert.Equal("> Random", select.menuTextLines[0].text);
			Assert.Equal("  The Dining Room (Large)", select.menuTextLines[6].text);
			Tap(PlayerIndex.One, "A");
			Assert.Contains(DraftSettings.levelToLoadWhenFinished, new[] { "Classic", "FinalDestination", "LavaPlatforms", "GiantTemple", "Ballroom", "TheDiningRoom" });
		}
	}

	[Fact]
	public void StartScreenSummarisesAndLoadsTheStage()
	{
		GameSettings.p1 = GameSettings.p2 = true;
		StageSelectScreen select = StageSelect();
		select.enabled = false;
		// The start screen reads the stage from the disabled select screen and summarises it with
		// the player count. A loads that stage directly.
		StartScreen start = Menu<StartScreen>(5);
		start.stageSelect = select;
		Engine.Frame(Dt);
		Assert.Equal(new[] { "Start Game", "The Dining Room (Large)", "Two Players", "", "" }, Texts(start));
		Tap(PlayerIndex.One, "A");
		Assert.Equal("TheDiningRoom", Application.loadedLevelName);
	}

	[Fact]
	public void StageTogglesLeaveExactlyOneGraphicsObjectActive()
	{
		// Both settings are tried, and exactly the matching graphics object must be active.
		foreach (bool dev in new[] { false, true })
		{
			GameSettings.experimentalFeature1 = dev;
			ExperimentalStagesToggle stage = new GameObject("Stage").AddComponent<ExperimentalStagesToggle>();
			stage.normalGFX = new GameObject("Normal");
			stage.devGFX = new GameObject("Dev");
			Engine.Frame(Dt);
			Assert.Equal(new[] { !dev, dev }, new[] { stage.normalGFX.activeSelf, stage.devGFX.activeSelf });
		}
	}

	[Fact]
	public void TutorialStepsThroughPagesAndWraps()
	{
		TutorialController tutorial = new GameObject("Tutorial").AddComponent<TutorialController>();
		tutorial.title = Lines(1)[0];
		tutorial.body = Lines(1)[0];
		tutorial.titles.AddRange(new[] { "Move", "Fight" });
		// Pages follow the titles, so the third body is never shown, and A on the last page wraps
		// to the first.
		tutorial.bodies.AddRange(new[] { "Use the stick.", "Use A and B.", "Unused." });
		Engine.Frame(Dt);
		Assert.Equal("Move", tutorial.title.text);
		Tap(PlayerIndex.One, "A");
		Assert.Equal("Fight", tutorial.title.text);
		Assert.Equal("Use A and B.", tutorial.body.text);
		Tap(PlayerIndex.One, "A");
		Assert.Equal("Move", tutorial.title.text);
		Assert.Equal("Use the stick.", tutorial.body.text);
	}

	[Fact]
	public void QuitMenuStaysOrQuitsForReal()
	{
		QuitMenu quit = Menu<QuitMenu>(2);
		Engine.Frame(Dt);
		Assert.Equal(new[] { "> Don't Quit", "  Quit" }, Texts(quit));
		// Row 0 leads back to the main menu, and a fresh menu is built for the second choice.
		Tap(PlayerIndex.One, "A");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		quit = Menu<QuitMenu>(2);
		Engine.Frame(Dt);
		Tap(PlayerIndex.One, "Down");
		Tap(PlayerIndex.One, "A");
		Assert.Equal("QuitForReal", Application.loadedLevelName);
		// QuitGame asks the application to quit on its first frame.
		new GameObject("Quit").AddComponent<QuitGame>();
		Engine.Frame(Dt);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SystemGlobalsLoadOnceAndScreencapsSurviveLoads()
	{
		// The static once-only flag is cleared through reflection so an earlier test cannot have
		// set it. Two components then load SystemGlobals just once.
		typeof(LoadSystemGlobals).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		new GameObject("Level").AddComponent<LoadSystemGlobals>();
		new GameObject("Another Level").AddComponent<LoadSystemGlobals>();
		Assert.Equal(new[] { "SystemGlobals" }, Application.additiveLevels.ToArray());

		GameSettings.experimentalFeature1 = true;
		XToScreencap capture = new GameObject("Capture").AddComponent<XToScreencap>();
		// With dev features on, a held Space takes one screenshot.
		UnityEngine.Input.SetKey(KeyCode.Space, true);
		Engine.Frame(Dt);
		UnityEngine.Input.SetKey(KeyCode.Space, false);
		// The capture component must outlive the level load for X to take the second shot. Shot
		// names are digits followed by ".png".
		Application.LoadLevel("MainMenu");
		Engine.Frame(Dt);
		capture.enableX = true;
		Tap(PlayerIndex.Two, "X");
		Assert.Equal(2, Application.screenshots.Count);
		Assert.Matches(new Regex("^[0-9]+\\.png$"), Application.screenshots[1]);
		// Turning dev features off stops X from taking shots.
		GameSettings.experimentalFeature1 = false;
		Tap(PlayerIndex.Two, "X");
		Assert.Equal(2, Application.screenshots.Count);
	}
}
