/*
 * Checks the maze generators and their cube rendering, the JavaScript example components,
 * frame-by-frame visual effects, sound playback and small helpers. Each test builds objects by
 * hand and runs engine frames. Reach is a breadth-first flood fill over any open-cell predicate,
 * used to show that every open cell of a generated grid is connected. Private grids and mazes are
 * read through reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MazeTests : GameTest
{
	[Fact]
	public void GeneratorCarvesAMazeAndTheRendererBuildsItsCubes()
	{
		// Tall cubes carry a BoxCollider and short ones a MeshRenderer, so the two counts below
		// tell walls from floors.
		GameObject tall = new GameObject("Tall Cube"), small = new GameObject("Short Cube");
		tall.AddComponent<BoxCollider>();
		small.AddComponent<MeshRenderer>();
		Resources.Register("Tall Cube", tall);
		Resources.Register("Short Cube", small);
		GameObject maze = new GameObject("Maze");
		CellGridRenderer cubes = maze.AddComponent<CellGridRenderer>();
		cubes.tallCube = tall;
		cubes.shortCube = small;
		cubes.pushSpeed = 3000;
		maze.AddComponent<DepthFirstGenerator>().renderer = cubes;
		Engine.Frame(Dt);
		int firstFrame = Object.FindObjectsOfType(typeof(BoxCollider)).Length + Object.FindObjectsOfType(typeof(MeshRenderer)).Length;
		// The first frame builds at least one cube and no more than the pushSpeed of 3000.
		Assert.InRange(firstFrame, 1, 3000);
		Frames(10);
		int[,] grid = (int[,])typeof(CellGridRenderer).GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cubes);
		int walls = 0, floors = 0;
		// Cells of 1 are walls and cells of 0 are floors. After ten more frames each such cell has
		// its cube, and the cubes are hidden in the hierarchy.
		foreach (int cell in grid)
			if (cell == 1) walls++;
			else if (cell == 0) floors++;
		Assert.Equal(walls, Object.FindObjectsOfType(typeof(BoxCollider)).Length);
		Assert.Equal(floors, Object.FindObjectsOfType(typeof(MeshRenderer)).Length);
		Assert.Equal(HideFlags.HideInHierarchy, ((Component)Object.FindObjectsOfType(typeof(BoxCollider))[0]).gameObject.hideFlags);
	}

	static DepthFirstGenerator Generator(int width, int height, int wallWidth, float doorChance)
	{
		GameObject maze = new GameObject("Maze");
		DepthFirstGenerator generator = maze.AddComponent<DepthFirstGenerator>();
		generator.width = width;
		generator.height = height;
		generator.minimumWallWidth = wallWidth;
		generator.doorChance = doorChance;
		generator.renderer = maze.AddComponent<CellGridRenderer>();
		generator.renderer.pushSpeed = 0;
		// One frame is enough to generate the maze and hand its grid to the renderer.
		Engine.Frame(Dt);
		return generator;
	}

	/// <summary>How many open places are reached from the first, stepping to side neighbours, and how many there are.</summary>
	static int[] Reach(int width, int height, Func<int, int, bool> open)
	{
		// Only the first open cell, in x-then-y order, seeds the queue, while total counts every
		// open cell. If reached equals total, every open cell connects to that seed. An all-closed
		// grid returns {0, 0}.
		bool[,] seen = new bool[width, height];
		Queue<int[]> queue = new Queue<int[]>();
		int reached = 0, total = 0;
		for (int x = 0; x < width; x++)
			for (int y = 0; y < height; y++)
				if (open(x, y) && total++ == 0)
				{
					seen[x, y] = true;
					queue.Enqueue(new[] { x, y });
				}
		while (queue.Count > 0)
		{
			int[] at = queue.Dequeue();
			reached++;
			foreach (int[] step in new[] { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } })
			{
				int x = at[0] + step[0], y = at[1] + step[1];
				// Bounds are checked before open is called, so the predicate only sees indices
				// inside the grid.
				if (x >= 0 && y >= 0 && x < width && y < height && open(x, y) && !seen[x, y])
				{
					seen[x, y] = true;
					queue.Enqueue(new[] { x, y });
				}
			}
		}
		return new[] { reached, total };
	}

	[Fact]
	public void CarvedMazeIsClosedAndEveryCellIsReachable()
	{
		MazeGrid maze = (MazeGrid)typeof(DepthFirstGenerator).GetField("maze", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Generator(9, 6, 1, 0));
		bool[,] grid = maze.getGrid();
		// A 9 × 6 maze becomes a 19 × 13 grid, 2n + 1 per axis, with walls between and around the
		// cells and a solid border.
		Assert.Equal(new[] { 19, 13 }, new[] { grid.GetLength(0), grid.GetLength(1) });
		for (int i = 0; i < 19; i++)
			Assert.True(grid[i, 0] && grid[i, 12]);
		for (int j = 0; j < 13; j++)
			Assert.True(grid[0, j] && grid[18, j]);
		// There are 54 cells plus 53 openings. A door chance of 0 leaves only the passages that
		// join 54 cells as a tree, and all 107 open squares are reachable.
		Assert.Equal(new[] { 54 + 53, 54 + 53 }, Reach(19, 13, (x, y) => !grid[x, y]));

		GameObject built = maze.visualize(new GameObject("Tall"), new GameObject("Short"));
		// 4 × 54 + 2 × 9 + 2 × 6 + 1 = 247 = 19 × 13, which is one child per grid square.
		Assert.Equal(4 * 54 + 2 * 9 + 2 * 6 + 1, built.transform.childCount);
	}

	[Fact]
	public void DoorsOpenThroughThickWalls()
	{
		// Walls are 2 thick and the door chance is 1, yet every floor cell of the rendered grid
		// must still be reachable.
		CellGridRenderer cubes = Generator(5, 5, 2, 1).renderer;
		int[,] grid = (int[,])typeof(CellGridRenderer).GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cubes);
		int[] reach = Reach(grid.GetLength(0), grid.GetLength(1), (x, y) => grid[x, y] == 0);
		Assert.Equal(reach[1], reach[0]);
	}

	[Fact]
	public void SplatterSizesSolidsDoorsAndTileCases()
	{
		bool[,] walls = new bool[3, 3];
		// The only open squares are (1, 1) and (2, 1).
		walls[0, 0] = walls[2, 2] = walls[0, 2] = walls[2, 0] = walls[1, 0] = walls[1, 2] = walls[0, 1] = true;
		MazeSplatter splatter = new MazeSplatter();
		splatter.generateGrid(1, 0, 3, 0, walls);
		// Column sizes alternate 1 and 3 and add up to 9, so the cells array is 9 × 9.
		Assert.Equal(new[] { 1, 3, 1, 3, 1 }, splatter.xSizes.ToArray());
		splatter.solidifyGrid();
		Assert.Equal(1, splatter.cells[0, 0]);
		Assert.Equal(0, splatter.cells[4, 2]);
		Assert.Equal(-1, splatter.cells[5, 2]);
		Assert.Equal(-1, splatter.cells[8, 8]);
		// makeDoors(1) leaves a single open cell at (4, 2), with walls above and below it.
		splatter.makeDoors(1);
		Assert.Equal(new[] { 1, 0, 1 }, new[] { splatter.cells[4, 1], splatter.cells[4, 2], splatter.cells[4, 3] });
		splatter.generateTileCases();
		Assert.Equal(tileCase.FLOOR, splatter.tiles[2, 2]);
		Assert.Equal(tileCase.END_WALL, splatter.tiles[4, 1]);
		Assert.Equal(new[] { tileCase.CROSS_WALL, tileCase.TEE_WALL }, new[] { splatter.tiles[0, 0], splatter.tiles[1, 0] });
		// No wall cell may come out as a floor tile.
		for (int x = 0; x < 9; x++)
			for (int y = 0; y < 9; y++)
				Assert.False(splatter.cells[x, y] == 1 && splatter.tiles[x, y] == tileCase.FLOOR);
	}

	[Fact]
	public void MazeCameraTurnsAboutItsUpAxis()
	{
		GameObject camera = new GameObject("Maze Camera");
		camera.AddComponent<MazeCameraRotator>();
		Frames(60);
		// Sixty frames turn the camera 5° about y.
		Assert.Equal(5, camera.transform.eulerAngles.y, 2);
	}
}

public class JavaScriptTests : GameTest
{
	[Fact]
	public void ChosenScriptRunsEveryFrame()
	{
		GameObject sample = new GameObject("Sample");
		sample.transform.position = new Vector3(3, 0, 0);
		JurassicExampleGUI gui = sample.AddComponent<JurassicExampleGUI>();
		JurassicExampleExecute execute = sample.AddComponent<JurassicExampleExecute>();
		// Scripts are read from a JurassicExamples folder beside the test binaries, and each one
		// is named after its file.
		gui.scriptTxts = Array.ConvertAll(new[] { "MoveRight", "DayNames" },
			name => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "JurassicExamples", name + ".txt"))) { name = name });
		Engine.Frame(Dt);
		// The GUI lists a header, one button per script and an empty floating text.
		Assert.Equal(new[] { "Click to load example JavaScripts", "MoveRight", "DayNames", "" }, GUILayout.labels.ToArray());
		// Choosing a script puts the object back at the origin on the next frame. Ten frames later
		// the script has moved it to x 1.
		GUILayout.Click("MoveRight");
		Engine.Frame(Dt);
		Assert.Equal(Vector3.zero, sample.transform.position);
		Frames(10);
		Assert.Equal(1, sample.transform.position.x, 3);
		GUILayout.Click("DayNames");
		Frames(2);
		Assert.Equal(Vector3.zero, sample.transform.position);
		Assert.Equal("Today is Tuesday", execute.floatingText);
		Assert.Contains("Today is Tuesday", GUILayout.labels);
		// A syntax error is logged rather than thrown, and assigning codeString swaps in the new
		// code within two frames.
		execute.codeString = "setText(;";
		Frames(2);
		Assert.Contains(Debug.messages, line => line.StartsWith("Error: JavaScriptException: SyntaxError"));
		execute.codeString = "setText(days.Set(-1))";
		Frames(2);
		Assert.Equal("Sunday", execute.floatingText);
	}
}

public class EffectTests : GameTest
{
	[Fact]
	public void SpritesAnimationsAndColoursChangeFrameByFrame()
	{
		GameObject sprite = new GameObject("Sprite");
		sprite.AddComponent<MeshRenderer>();
		AnimatedSprite animated = sprite.AddComponent<AnimatedSprite>();
		// At 10 frames per second, the sprite shows a different texture within eight frames.
		animated.framesPerSecond = 10;
		for (int i = 0; i < 3; i++) animated.frames.Add(new Texture2D(1, 1));
		GameObject danger = new GameObject("Danger");
		danger.AddComponent<MeshRenderer>();
		danger.AddComponent<DangerFlashing>();
		GameObject lamp = new GameObject("Lamp");
		lamp.AddComponent<Light>();
		LightFlicker flicker = lamp.AddComponent<LightFlicker>();
		flicker.minOn = flicker.maxOn = flicker.minOff = flicker.maxOff = 0.25f;
		Engine.Frame(Dt);
		bool lit = lamp.light.enabled;
		Texture first = sprite.renderer.material.mainTexture;
		Assert.Contains(first, animated.frames);
		Frames(7);
		Assert.NotSame(first, sprite.renderer.material.mainTexture);
		// The danger colour fades from (1, 0.3, 0) at 1 per second, so after eight frames both
		// channels are scaled by 1 − 8 × Dt.
		Assert.Equal(new Color(1 - 8 * Dt, 0.3f * (1 - 8 * Dt), 0), danger.renderer.material.color);
		// Twenty more frames pass the 0.25 s phase, so the light has switched state.
		Frames(12);
		Assert.NotEqual(lit, lamp.light.enabled);
	}

	[Fact]
	public void AnimationControllerQueuesClipsAfterHitsAndAttacks()
	{
		GameObject body = new GameObject("Body");
		body.AddComponent<PlayerController>();
		AnimationController controller = body.AddComponent<AnimationController>();
		controller.animation = body.AddComponent<Animation>();
		Engine.Frame(Dt);
		// The first frame plays "end" and queues "idle". A hit plays at once, and an attack
		// (keyboard A here) replaces it, with "idle" queued again.
		Assert.Equal("end", controller.animation.playing);
		Assert.Equal(new[] { "idle" }, controller.animation.queue.ToArray());
		controller.Hit();
		Assert.Equal("hit", controller.animation.playing);
		UnityEngine.Input.SetKey(KeyCode.A, true);
		Engine.Frame(Dt);
		Assert.Equal("attack", controller.animation.playing);
		Assert.Equal(new[] { "idle" }, controller.animation.queue.ToArray());
	}

	[Fact]
	public void RotatorsTurnAndFlip()
	{
		GameObject cube = new GameObject("Cube");
		cube.AddComponent<CubeRotator>();
		GameObject spinner = new GameObject("Spinner");
		spinner.AddComponent<RotationBehavior>().rotation = 90;
		GameObject flipped = new GameObject("Flipped");
		flipped.AddComponent<HackedFlipVertical>();
		GameObject crow = new GameObject("Crow");
		CrowsController crows = crow.AddComponent<CrowsController>();
		crows.billboard = Scene.Child(crow, "Billboard").transform;
		crows.controller = crow.AddComponent<LinearMotionController>();
		crows.controller.velocity = new Vector3(1, 1, 0);
		Engine.Frame(Dt);
		float start = cube.transform.eulerAngles.y;
		Frames(60);
		// Sixty frames add 15° of yaw to the cube, whose x stays at 45°. The spinner's 90° per
		// second runs for 61 frames, counting the first.
		Assert.Equal(start + 15, cube.transform.eulerAngles.y, 2);
		Assert.Equal(45, cube.transform.eulerAngles.x, 2);
		Assert.Equal(90 * 61 * Dt, spinner.transform.eulerAngles.y, 2);
		Assert.Equal(180, flipped.transform.eulerAngles.y, 3);
		// A crow moving at (1, 1) gets its billboard rolled to 225° and mirrored in y.
		Assert.Equal(225, crows.billboard.eulerAngles.z, 2);
		Assert.Equal(new Vector3(1, -1, 1), crows.billboard.localScale);
	}

	[Fact]
	public void MaterialsAndParticlesTakePlayerColours()
	{
		GameObject player = new GameObject("Player");
		player.AddComponent<PlayerController>().playerNumber = "Player 2 ";
		GameObject hat = new GameObject("Hat");
		hat.AddComponent<MeshRenderer>();
		Scene.Set(hat.AddComponent<HackedMatchMaterial>(), "other", player);
		GameObject sparks = new GameObject("Sparks");
		sparks.AddComponent<ParticleSystem>();
		Scene.Set(sparks.AddComponent<SetParticleColorFromMaterial>(), "masterRenderer", hat.renderer);
		Engine.Frame(Dt);
		// The hat takes player 2's blue from the player-number text, and the sparks copy the hat's
		// colour. Changing to player 4 turns the hat grey on the next frame.
		Assert.Equal(Color.blue, hat.renderer.material.color);
		Assert.Equal(Color.blue, sparks.particleSystem.startColor);
		player.GetComponent<PlayerController>().playerNumber = "Player 4 ";
		Engine.Frame(Dt);
		Assert.Equal(new Color(60 / 255f, 60 / 255f, 60 / 255f), hat.renderer.material.color);
	}

	[Fact]
	public void IgniteFlamesFollowAndGoWithTheMissile()
	{
		GameObject flame = (GameObject)Object.Instantiate(Resources.Load("Ignite"));
		flame.GetComponent<LinearMotionController>().velocity = new Vector3(4, 0, 0);
		flame.GetComponent<DeathOverTimeController>().timeRemaining = 0.5f;
		Transform decouple = flame.GetComponent<IgniteController>().decouple;
		// The first frame detaches the decoupled flame and points it along the flame's velocity.
		// Once the 0.5 s lifetime is over, both are gone.
		Engine.Frame(Dt);
		Assert.Null(decouple.parent);
		Assert.Equal(new Vector3(1, 0, 0), decouple.rotation * Vector3.forward);
		Frames(40);
		Assert.True(flame == null);
		Assert.True(decouple == null);
	}

	[Fact]
	public void GhostGunSpawnsAtRandomIntervalsAndItsLoopIsRefused()
	{
		GameObject ghost = new GameObject("Ghost");
		ghost.AddComponent<MeshRenderer>();
		Resources.Register("Ghost", ghost);
		GhostGun gun = new GameObject("Gun").AddComponent<GhostGun>();
		gun.toInstantiate = "Ghost";
		gun.minTime = gun.maxTime = 0.5f;
		Engine.Frame(Dt);
		// Starting the coroutine by name logs this error, and at first the registered prototype is
		// the only renderer. With both times at 0.5 s, one ghost appears within 31 frames.
		Assert.Contains("Error: Coroutine 'ShootLoop' couldn't be started!", Debug.messages);
		Assert.Single(Object.FindObjectsOfType(typeof(MeshRenderer)));
		Frames(31);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MeshRenderer)).Length);
	}

	[Fact]
	public void PercentDiesOnSpawnRollsOnce()
	{
		GameObject doomed = new GameObject("Doomed"), safe = new GameObject("Safe");
		doomed.AddComponent<PercentDiesOnSpawn>().percent = 100;
		safe.AddComponent<PercentDiesOnSpawn>().percent = 0;
		// Each component rolls once: 100 percent is always destroyed and 0 percent never is.
		Frames(3);
		Assert.True(doomed == null);
		Assert.False(safe == null);
	}

	[Fact]
	public void CompoundColliderIgnoresWhatATrackerTouches()
	{
		GameObject body = new GameObject("Body");
		Collider bodyCollider = body.AddComponent<BoxCollider>();
		TouchingObjectsTracker tracker = Scene.Child(body, "Tracker").AddComponent<TouchingObjectsTracker>();
		GameObject platform = new GameObject("Platform");
		Collider top = platform.AddComponent<BoxCollider>();
		CompoundCollider compound = platform.AddComponent<CompoundCollider>();
		compound.colliders.Add(top);
		compound.trackers.Add(tracker);
		Engine.Frame(Dt);
		Assert.False(Physics.GetIgnoreCollision(top, bodyCollider));
		// While the tracker touches the platform collider, collisions between that collider and
		// the tracker's parent body are ignored. Leaving restores them.
		tracker.SendMessage("OnTriggerEnter", top);
		Engine.Frame(Dt);
		Assert.True(Physics.GetIgnoreCollision(top, bodyCollider));
		tracker.SendMessage("OnTriggerExit", top);
		Engine.Frame(Dt);
		Assert.False(Physics.GetIgnoreCollision(top, bodyCollider));
	}
}

public class SoundTests : GameTest
{
	[Fact]
	public void SoundControllerPlaysEachClip()
	{
		GameObject speaker = new GameObject("Speaker");
		speaker.transform.position = new Vector3(2, 1, 0);
		SoundController sound = speaker.AddComponent<SoundController>();
		AudioSource source = speaker.audio;
		sound.spawn = new AudioClip();
		sound.hit = new AudioClip();
		sound.die = new AudioClip { length = 1 };
		sound.damage = new AudioClip();
		sound.special = new AudioClip();
		Engine.Frame(Dt);
		// The spawn clip plays on the first frame, and hit, damage and special follow on the same
		// source.
		sound.Hit();
		sound.Damage();
		sound.Special();
		// Destroying the speaker plays the die clip from a new source at its position. The clip is
		// 1 s long, so that source is gone after 61 more frames.
		Object.Destroy(speaker);
		Engine.Frame(Dt);
		Assert.Equal(new[] { sound.spawn, sound.hit, sound.damage, sound.special }, source.played.ToArray());
		AudioSource atPoint = Assert.Single((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)));
		Assert.Equal(new[] { sound.die }, atPoint.played.ToArray());
		Assert.Equal(new Vector3(2, 1, 0), atPoint.transform.position);
		Frames(61);
		Assert.Empty(Object.FindObjectsOfType(typeof(AudioSource)));
	}
}

public class HelperTests : GameTest
{
	[Fact]
	public void HelpersParseColoursFindTransformsAndBridgeVersions()
	{
		Assert.Equal(new Color(1, 0.5f, 0, 1), pg_Util.ColorWithString("RGBA(1.0, 0.5, 0.0, 1.0)"));
		Assert.Equal(new Color(1, 0, 1, 1), pg_Util.ColorWithString("RGB(1.0, 0.5, 0.0)"));
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Parsing must not follow the current culture. Under de-DE, where the comma is the decimal
		// separator, "0.5" still reads as 0.5. The culture is restored in finally so later tests
		// see the old one.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Assert.Equal(new Color(1, 0.5f, 0, 1), pg_Util.ColorWithString("RGBA(1.0, 0.5, 0.0, 1.0)")); }
		finally { CultureInfo.CurrentCulture = culture; }
		GameObject a = new GameObject("A"), b = new GameObject("B");
		Assert.True(new[] { a.transform }.Contains(a.transform));
		Assert.False(new[] { a.transform }.Contains(b.transform));
		Assert.Equal(4, pbVersionBridge.GetMajorVersion());
		Assert.False(pbVersionBridge.IsPro());
		Assert.True(pbVersionBridge.StaticBatchingEnabled(a));
		pbVersionBridge.SetActive(a, false);
		Assert.False(a.activeSelf);
		GameObjectExtensions.SetActive(b, false);
		Assert.False(b.activeInHierarchy);
	}
}
