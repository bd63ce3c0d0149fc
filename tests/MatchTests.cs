/*
 * Drives a two-player match frame by frame and checks movement, jumping, dodging, damage, burning,
 * missiles, respawns, the HUD, the end of a match and the smash camera. MatchTest.Match marks
 * players 1 and 2 as joined, writes the chosen moves into every draft entry, spawns the players at
 * x −5 and 5 and runs one step. Step then advances the engine and passes both players to
 * Scene.Physics on every frame. Pad input and static stores such as GameSettings, DraftSettings
 * and MatchEventLog carry state between calls, so each test sets them before Match or Step reads
 * them. Expected values are per-second rates times Dt or frame counts.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

/// <summary>A match level: the helpers the match and attack tests share.</summary>
public abstract class MatchTest : GameTest
{
	/// <summary>
	/// Set by Match. Step passes both to Scene.Physics on every frame, so Match has to run before
	/// the first Step.
	/// </summary>
	protected GameObject p1, p2;

	/// <summary>A match level with players 1 and 2 joined, drafted into the given moves.</summary>
	protected void Match(string move1 = "LineShot", string move2 = "Boomerang")
	{
		GameSettings.p1 = GameSettings.p2 = true;
		// Every draft entry gets the same pair, so whichever entry a spawned player reads, it
		// carries move1 and move2. The HUD test checks this through its LineShot and Boomerang
		// icons.
		foreach (PlayerMoves moves in DraftSettings.allMoves.Values)
		{
			moves.move1 = move1;
			moves.move2 = move2;
		}
		// Tests rely on these spawn points: a respawned player 2 is expected back at (5, 0, 0),
		// and the ledge test lifts player 1 straight up from x −5.
		p1 = Scene.Player(PlayerNumber.PlayerOne, new Vector3(-5, 0, 0));
		p2 = Scene.Player(PlayerNumber.PlayerTwo, new Vector3(5, 0, 0));
		// One step lets the new players run their first frame, so tests can assert on state such
		// as the camera's two trackables right after Match.
		Step();
	}

	/// <summary>A frame, then what the physics engine would report.</summary>
	protected void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
		{
			// Each engine frame is followed by a physics report for both players, so grounding
			// follows the positions that frame produced.
			Engine.Frame(Dt);
			Scene.Physics(p1, p2);
		}
	}

	protected static T Get<T>(GameObject player) where T : Component { return player.GetComponent<T>(); }
}

public class MatchTests : MatchTest
{
	[Fact]
	public void PlayerRunsTowardTheStickTargetAndTurns()
	{
		Match();
		PlayerController controller = Get<PlayerController>(p1);
		Transform model = p1.transform.Find("Model");
		// Players spawn facing yaw 90. Holding the stick right must set Facing and turn the model
		// to 270.
		Assert.Equal(new Vector3(0, 90, 0), model.eulerAngles);
		Scene.Pad(PlayerIndex.One, new Vector2(1, 0), Vector2.zero);
		Step(6);
		Assert.True(controller.Facing);
		// Acceleration is 40 per second, so six frames give 6 × 40 × Dt.
		Assert.Equal(6 * 40 * Dt, controller.Velocity.x, 3);
		Assert.Equal(new Vector3(0, 270, 0), model.eulerAngles);
		Step(30);
		// After 36 frames in all, the speed is held at its cap of 8 rather than still growing.
		Assert.Equal(8, controller.Velocity.x, 3);
		Scene.Pad(PlayerIndex.One);
		Step(3);
		// With the stick released, the speed falls at 80 per second, twice the acceleration: three
		// frames leave 8 − 3 × 80 × Dt.
		Assert.Equal(8 - 3 * 80 * Dt, controller.Velocity.x, 3);
		Step(10);
		// Ten more frames would carry the drop past zero. The speed stops at 0, and Facing keeps
		// its last value.
		Assert.Equal(0, controller.Velocity.x);
		Assert.True(controller.Facing);
		// A push off the z = 0 plane is undone within one step.
		p1.transform.position += new Vector3(0, 0, 3);
		Step();
		Assert.Equal(0, p1.transform.position.z);
	}

	[Fact]
	public void GravityJumpsShortHopAndAirJumps()
	{
		Match();
		PlayerController controller = Get<PlayerController>(p1);
		// A fall of 60 frames lasts one second, since thirty steps make half a second in the
		// missile test. The downward speed is held at 20.
		p1.transform.position = new Vector3(0, 20, 0);
		Step(60);
		Assert.Equal(-20, controller.Velocity.y);
		// Back at the origin, two steps let the physics report grounding.
		p1.transform.position = Vector3.zero;
		Step(2);
		Assert.True(controller.Grounded);
		Scene.Pad(PlayerIndex.One, "RB");
		Step();
		// A ground jump sets an upward speed of 15 and puts the player on layer 12.
		Assert.Equal(15, controller.Velocity.y);
		Assert.Equal(12, p1.layer);
		Scene.Pad(PlayerIndex.One);
		Step();
		// Releasing RB after one frame zeroes the upward speed, which is the short hop.
		Assert.Equal(0, controller.Velocity.y, 3);
		Step(5);
		Assert.Equal(11, p1.layer);
		Tap(PlayerIndex.One, "RB");
		// The air jump gives a fresh upward speed above 10 (12 in the ledge test). The next tap
		// finds it spent, so the speed only keeps falling.
		Assert.True(controller.Velocity.y > 10);
		float afterAirJump = controller.Velocity.y;
		Tap(PlayerIndex.One, "RB");
		Assert.True(controller.Velocity.y < afterAirJump);
	}

	[Fact]
	public void WalkingOffALedgeLeavesOnlyTheAirJump()
	{
		Match();
		// Lifting the player off the ground means RB finds no ground, so the 12 asserted below is
		// the air-jump speed, not the ground jump's 15.
		p1.transform.position = new Vector3(-5, 10, 0);
		Step();
		Scene.Pad(PlayerIndex.One, "RB");
		Step();
		Assert.Equal(12, Get<PlayerController>(p1).Velocity.y);
	}

	[Fact]
	public void AimIndicatorTurnsAQuarterFromTheAim()
	{
		Match();
		// Aiming right, (1, 0), must point the indicator's forward down along −y, a quarter turn
		// from the aim.
		Scene.Pad(PlayerIndex.One, Vector2.zero, new Vector2(1, 0));
		Step();
		Transform indicator = p1.transform.Find("Aim Indicator");
		Assert.Equal(new Vector3(0, -1, 0), indicator.rotation * Vector3.forward);
		// Pressing Down puts the player on the same layer 12 that the jump test sees.
		Scene.Pad(PlayerIndex.One, "Down");
		Step();
		Assert.Equal(12, p1.layer);
	}

	[Fact]
	public void DodgeHidesTheModelDriftsAndHandsTheDriftBack()
	{
		Match();
		Scene.Pad(PlayerIndex.One, new Vector2(1, 0), Vector2.zero);
		// Forty frames of running bring the speed up to its cap of 8 before the dodge.
		Step(40);
		// Y is pressed with the stick still held, so the drift starts from the running speed.
		Scene.Pad(PlayerIndex.One, new Vector2(1, 0), Vector2.zero, "Y");
		Step();
		PlayerDodge dodge = Get<PlayerDodge>(p1);
		// During a dodge the model is hidden, the controller is off and the drift component moves
		// the player.
		Assert.True(dodge.Dodging);
		Assert.Equal(13, p1.layer);
		Assert.False(p1.transform.Find("Model").GetComponent<SkinnedMeshRenderer>().enabled);
		Assert.False(Get<PlayerController>(p1).enabled);
		Assert.True(Get<PlayerDrift>(p1).enabled);
		float x = p1.transform.position.x;
		Step(3);
		Assert.True(p1.transform.position.x > x);
		// Letting go of Y ends the dodge on the next step.
		Scene.Pad(PlayerIndex.One);
		Step();
		Assert.False(dodge.Dodging);
		Assert.True(Get<PlayerController>(p1).enabled);
		// The controller resumes at the drift's x speed, which is above the run cap of 8.
		Assert.Equal(Get<PlayerDrift>(p1).Drift.x, Get<PlayerController>(p1).Velocity.x, 3);
		Assert.True(Get<PlayerDrift>(p1).Drift.x > 8);
		// An immediate retap is refused, and after 60 more frames Y dodges again.
		Tap(PlayerIndex.One, "Y");
		Assert.False(dodge.Dodging);
		Step(60);
		Scene.Pad(PlayerIndex.One, "Y");
		Step();
		Assert.True(dodge.Dodging);
		// Holding Y does not stretch a dodge without limit: 31 held frames end it.
		Step(31);
		Assert.False(dodge.Dodging);
	}

	/// <summary>
	/// Spawns a missile prefab at the origin with the given damage and credits its hits to host,
	/// which the death log later reports as the killer.
	/// </summary>
	GameObject Missile(string prefab, int damage, PlayerNumber host)
	{
		GameObject missile = (GameObject)Object.Instantiate(Resources.Load(prefab), Vector3.zero, Quaternion.identity);
		missile.GetComponent<DamageOnHitBehavior>().damage = damage;
		missile.GetComponent<MissileHost>().host = host;
		return missile;
	}

	[Fact]
	public void HitsLowerHealthAndLogTheKillOnce()
	{
		Match();
		Get<PlayerHealth>(p2).health = 30;
		// SendMessage runs the trigger handler directly, without a physics step. 30 − 25 leaves 5,
		// and the victim's model plays "hit".
		Missile("LineShot", 25, PlayerNumber.PlayerOne).SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(5, Get<PlayerHealth>(p2).health);
		Assert.Equal("hit", p2.transform.Find("Model").GetComponent<Animation>().playing);
		// The second missile hits twice and takes health from 5 below zero, yet the log must hold
		// exactly one death.
		GameObject second = Missile("LineShot", 25, PlayerNumber.PlayerOne);
		second.SendMessage("OnTriggerEnter", p2.collider);
		second.SendMessage("OnTriggerEnter", p2.collider);
		PlayerDiedEvent death = Assert.IsType<PlayerDiedEvent>(Assert.Single(MatchEventLog.events));
		Assert.Equal(PlayerNumber.PlayerOne, death.killer);
		Assert.Equal(PlayerNumber.PlayerTwo, death.victim);
	}

	[Fact]
	public void BoundariesAndInstagibCountAsSelfDestructs()
	{
		Match();
		// Moving player 2 to x 100 logs one death within three steps, and the instagib trigger
		// logs the second. Both events name the victim as its own killer.
		p2.transform.position = new Vector3(100, 0, 0);
		Step(3);
		GameObject lava = new GameObject("Lava");
		lava.AddComponent<InstagibOnHitBehavior>();
		lava.SendMessage("OnTriggerEnter", p1.collider);
		Assert.Equal(0, Get<PlayerHealth>(p1).health);
		Assert.Equal(2, MatchEventLog.events.Count);
		foreach (PlayerDiedEvent death in MatchEventLog.events) Assert.Equal(death.killer, death.victim);
	}

	[Fact]
	public void BurningTicksAndCreditsItsSource()
	{
		Match();
		Burning burning = Get<Burning>(p2);
		Get<PlayerHealth>(p2).health = 5;
		GameObject flame = (GameObject)Object.Instantiate(Resources.Load("Ignite"));
		flame.GetComponent<IgniteOnHitBehavior>().ticks = 10;
		flame.GetComponent<MissileHost>().host = PlayerNumber.PlayerOne;
		// The hit hands the target ten ticks and records player 1 as the burn source.
		flame.GetComponent<IgniteOnHitBehavior>().SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(10, burning.ticksRemaining);
		Assert.Equal(PlayerNumber.PlayerOne, burning.lastBurnSource);
		// Within 13 frames health drops from 5 to 3, and the flame particles are shown.
		Step(13);
		Assert.Equal(3, Get<PlayerHealth>(p2).health);
		Assert.True(burning.particles.activeSelf);
		// Twenty-four more frames use up all ten ticks. Health reached zero on the way, and the
		// single death is credited to the stored burn source.
		Step(24);
		Assert.Equal(0, burning.ticksRemaining);
		PlayerDiedEvent death = Assert.IsType<PlayerDiedEvent>(Assert.Single(MatchEventLog.events));
		Assert.Equal(PlayerNumber.PlayerOne, death.killer);
	}

	[Fact]
	public void MissileMotionAndLifetime()
	{
		Match();
		GameObject shot = (GameObject)Object.Instantiate(Resources.Load("LineShot"));
		shot.GetComponent<LinearMotionController>().velocity = new Vector3(6, 0, 0);
		shot.GetComponent<DeathOverTimeController>().timeRemaining = 0.5f;
		// Moving at 6 per second for 30 frames gives x 3 only if thirty steps make half a second,
		// which is also the shot's lifetime. One more step destroys it.
		Step(30);
		Assert.Equal(3, shot.transform.position.x, 3);
		Step();
		Assert.True(shot == null);

		GameObject bomb = (GameObject)Object.Instantiate(Resources.Load("Bomb"));
		// The bomb starts at −5, and its rigidbody's downward speed keeps growing between step 2
		// and step 12.
		bomb.GetComponent<LinearMotionAccel>().velocity = new Vector3(0, -5, 0);
		bomb.GetComponent<DeathOverTimeController>().timeRemaining = 5;
		Step(2);
		float speed = bomb.rigidbody.velocity.y;
		Step(10);
		Assert.True(bomb.rigidbody.velocity.y < speed && speed < 0);
		Assert.True(bomb.transform.position.y < 0);

		GameObject crow = (GameObject)Object.Instantiate(Resources.Load("Crow"));
		// With frequency 0.1 and power 3, seven frames give a non-zero velocity no longer than 3.
		crow.GetComponent<RandomMotionController>().frequency = 0.1f;
		crow.GetComponent<RandomMotionController>().power = 3;
		crow.GetComponent<DeathOverTimeController>().timeRemaining = 5;
		Step(7);
		Assert.NotEqual(Vector3.zero, crow.GetComponent<LinearMotionController>().velocity);
		Assert.True(crow.GetComponent<LinearMotionController>().velocity.magnitude <= 3);
	}

	[Fact]
	public void BouncesWallDeathsAndRisingDamage()
	{
		Match();
		GameObject ball = (GameObject)Object.Instantiate(Resources.Load("LineShot"));
		ball.GetComponent<DeathOverTimeController>().timeRemaining = 5;
		BounceOffWallsBehavior bounce = ball.AddComponent<BounceOffWallsBehavior>();
		bounce.motion = ball.GetComponent<LinearMotionController>();
		bounce.motion.velocity = new Vector3(3, 4, 0);
		// Only the x component flips: (3, 4, 0) becomes (−3, 4, 0), even though the contact normal
		// also has a z of 0.5.
		ball.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { normal = new Vector3(-1, 0, 0.5f) } } });
		Assert.Equal(new Vector3(-3, 4, 0), bounce.motion.velocity);

		ball.AddComponent<HackedDiesToWallsBehavior>();
		GameObject floor = new GameObject("Floor");
		// A trigger with an object on layer 9 destroys the ball within one step.
		floor.layer = 9;
		ball.SendMessage("OnTriggerEnter", floor.AddComponent<BoxCollider>());
		Step();
		Assert.True(ball == null);

		GameObject beam = (GameObject)Object.Instantiate(Resources.Load("LineShot"));
		beam.GetComponent<DeathOverTimeController>().timeRemaining = 5;
		LerpDamageBehavior lerp = beam.AddComponent<LerpDamageBehavior>();
		lerp.startDamage = 10;
		lerp.endDamage = 20;
		lerp.time = 1;
		lerp.particles = beam.AddComponent<ParticleSystem>();
		// Fifteen frames are a quarter of the 1 s ramp. Damage is asserted at 12 on its way from
		// 10 to 20, and the colour at (0.5, 0, 1).
		Step(15);
		Assert.Equal(12, beam.GetComponent<DamageOnHitBehavior>().damage);
		Assert.Equal(new Color(0.5f, 0, 1), lerp.particles.startColor);
		// Once the ramp is over, damage holds at 20 and the colour at red.
		Step(60);
		Assert.Equal(20, beam.GetComponent<DamageOnHitBehavior>().damage);
		Assert.Equal(new Color(1, 0, 0), lerp.particles.startColor);
	}

	[Fact]
	public void DeathCostsALifeAndRespawnsAfterTwoSeconds()
	{
		Match();
		p2.transform.position = new Vector3(2, 0, 0);
		// Zero health is enough to count a death, so three starting lives drop to 2.
		Get<PlayerHealth>(p2).health = 0;
		Step();
		PlayerReset reset = Get<PlayerReset>(p2);
		Assert.Equal(2, reset.lives);
		Assert.False(Get<PlayerAttack>(p2).enabled);
		Assert.False(p2.collider.enabled);
		Assert.False(p2.transform.Find("Model").renderer.enabled);
		// Respawn takes two seconds. 118 frames after the death the collider is still off, and 123
		// frames after it is back, with health 100 at the spawn point (5, 0, 0).
		Step(117);
		Assert.False(p2.collider.enabled);
		Step(5);
		Assert.True(p2.collider.enabled);
		Assert.Equal(100, Get<PlayerHealth>(p2).health);
		Assert.Equal(new Vector3(5, 0, 0), p2.transform.position);

		Step(10);
		// With the last life spent the player never returns. 200 frames later the collider stays
		// off and health keeps its −5.
		reset.lives = 1;
		Get<PlayerHealth>(p2).health = -5;
		Step(200);
		Assert.Equal(0, reset.lives);
		Assert.False(p2.collider.enabled);
		Assert.Equal(-5, Get<PlayerHealth>(p2).health);
	}

	[Fact]
	public void HealthBarScalesAndTurnsFromGreenToRed()
	{
		Match();
		Transform bar = p1.transform.Find("Health Bar");
		Assert.Equal(new Color(0, 1, 0), bar.renderer.material.color);
		// At half health the bar is 1 wide and shifted to x −0.5, and its colour has moved from
		// green to yellow.
		Get<PlayerHealth>(p1).health = 50;
		Step();
		Assert.Equal(new Vector3(1, 0.1f, 0.1f), bar.localScale);
		Assert.Equal(new Vector3(-0.5f, 1.3f, 0), bar.localPosition);
		Assert.Equal(new Color(1, 1, 0), bar.renderer.material.color);
		// Below half health the green channel falls, so 25 health gives (1, 0.5, 0).
		Get<PlayerHealth>(p1).health = 25;
		Step();
		Assert.Equal(new Color(1, 0.5f, 0), bar.renderer.material.color);
	}

	[Fact]
	public void HudShowsHealthLivesCooldownsAndIcons()
	{
		// The textures are registered under the resource names the icon lookup uses, and the
		// asserts below expect these very instances back on the icons.
		Texture2D lineShot = new Texture2D(1, 1), boomerang = new Texture2D(1, 1);
		Resources.Register("Lineshot", lineShot);
		Resources.Register("Icons/Boomerang_Icon", boomerang);
		new GameObject("Moves").AddComponent<MasterDraftMoveList>();
		Match();
		PlayerUIController hud = new GameObject("HUD").AddComponent<PlayerUIController>();
		hud.player = p1;
		hud.healthCounter = Lines<TextMesh>();
		hud.killsCounter = Lines<TextMesh>();
		hud.livesCounter = Lines<TextMesh>();
		hud.attack1cooldown = Lines<TextMesh>();
		hud.attack2cooldown = Lines<TextMesh>();
		hud.attack1 = new GameObject("Icon 1");
		hud.attack1.AddComponent<MeshRenderer>();
		hud.attack2 = new GameObject("Icon 2");
		hud.attack2.AddComponent<MeshRenderer>();
		hud.shutter1 = new GameObject("Shutter 1");
		hud.shutter2 = new GameObject("Shutter 2");
		PlayerLives lives = new GameObject("Lives").AddComponent<PlayerLives>();
		lives.gameObject.AddComponent<GUIText>();
		lives.observed = Get<PlayerReset>(p1);
		lives.name = "P1 ";
		lives.lifeIndicator = "*";
		Step();
		// After A, the first cooldown reads 0.6 s less two frames and the second reads 0.3 s less
		// one frame. The first icon is grey and the second white.
		Tap(PlayerIndex.One, "A");
		Assert.Equal("100", hud.healthCounter.text);
		Assert.Equal("Lives x3", hud.livesCounter.text);
		Assert.Equal((0.6f - 2 * Dt).ToString("0.00"), hud.attack1cooldown.text);
		Assert.Equal((0.3f - Dt).ToString("0.00"), hud.attack2cooldown.text);
		Assert.Same(lineShot, hud.attack1.renderer.material.mainTexture);
		Assert.Same(boomerang, hud.attack2.renderer.material.mainTexture);
		Assert.Equal(Color.gray, hud.attack1.renderer.material.color);
		Assert.Equal(Color.white, hud.attack2.renderer.material.color);
		// Three lives print as the name followed by three indicators, in red for player 1.
		Assert.Equal("P1 ***", lives.guiText.text);
		Assert.Equal(Color.red, lives.guiText.color);
		// Deactivating the observed player hides its lives text.
		p1.SetActive(false);
		Step();
		Assert.False(lives.guiText.enabled);
	}

	/// <summary>
	/// Creates a bare object, named after T, that carries one T.
	/// </summary>
	static T Lines<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	[Fact]
	public void LastPlayerStandingWinsAndTheEndScreenReports()
	{
		Match();
		EndGameController endGame = new GameObject("Match").AddComponent<EndGameController>();
		endGame.player1 = Get<PlayerReset>(p1);
		endGame.player2 = Get<PlayerReset>(p2);
		// While both players have lives left, no level is loaded.
		Step();
		Assert.Equal("", Application.loadedLevelName);
		// Player 1 kills player 2 once, and player 2 self-destructs once. With no lives left for
		// player 2, one engine frame loads the end screen.
		MatchEventLog.AddEvent(new PlayerDiedEvent(PlayerNumber.PlayerOne, PlayerNumber.PlayerTwo));
		MatchEventLog.AddEvent(new PlayerDiedEvent(PlayerNumber.PlayerTwo, PlayerNumber.PlayerTwo));
		Get<PlayerReset>(p2).lives = 0;
		Engine.Frame(Dt);
		Assert.Equal("EndScreen", Application.loadedLevelName);
		EndScreenController end = Scene.EndScreen();
		Engine.Frame(Dt);
		// The self-destruct counts both as a death and as a self-destruct for player 2, so player
		// 2 shows Deaths 2.
		Assert.Equal("Player 1 Wins!", end.winner.text);
		Assert.Equal(Color.red, end.winner.color);
		Assert.Equal("Player 1\nKills: 1\nDeaths: 0\nSelf-Destructs: 0\n\nPress Start To Continue\n", end.player1.text);
		Assert.Equal("Player 2\nKills: 0\nDeaths: 2\nSelf-Destructs: 1\n\nPress Start To Continue\n", end.player2.text);
		// Player 3 is not joined, so its panel is off. Reading the stats also empties the event
		// log.
		Assert.False(end.player3.enabled);
		Assert.Empty(MatchEventLog.events);
		// The first Start marks player 1 ready. The level changes only on player 1's third tap,
		// which follows player 2's tap.
		Tap(PlayerIndex.One, "Start");
		Assert.EndsWith("Ready to Continue\n", end.player1.text);
		Tap(PlayerIndex.One, "Start");
		Tap(PlayerIndex.Two, "Start");
		Assert.Equal("EndScreen", Application.loadedLevelName);
		Tap(PlayerIndex.One, "Start");
		Assert.Equal("StageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void AllJoinedPlayersHoldingBackResetTheMatch()
	{
		// Only players 1 and 3 are joined, so player 1's Back alone loads nothing. Once player 3
		// also holds Back, one frame loads stage select.
		GameSettings.p1 = GameSettings.p3 = true;
		new GameObject("Reset").AddComponent<ResetGame>();
		Scene.Pad(PlayerIndex.One, "Back");
		Frames(2);
		Assert.Equal("", Application.loadedLevelName);
		Scene.Pad(PlayerIndex.Three, "Back");
		Engine.Frame(Dt);
		Assert.Equal("StageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void SmashCameraFramesTheActivePlayers()
	{
		// This setting switches the ortho camera off and leaves the smash camera to track the
		// players.
		GameSettings.experimentalFeature2 = true;
		GameObject ortho = new GameObject("Ortho Camera");
		ortho.AddComponent<Camera>();
		GameObject smash = new GameObject("Smash Camera");
		smash.tag = "MainCamera";
		smash.AddComponent<Camera>();
		SmashCamera camera = smash.AddComponent<SmashCamera>();
		camera.percentFOV = 100;
		camera.maxZoomIn = -5;
		camera.maxZoomOut = -30;
		camera.maxXZoomed = camera.maxYZoomed = 1;
		camera.maxXFar = camera.maxYFar = 11;
		CameraToggle toggle = new GameObject("Toggle").AddComponent<CameraToggle>();
		toggle.orthoCamera = ortho;
		toggle.smashCamera = smash;
		GameObject billboard = new GameObject("Billboard");
		billboard.AddComponent<CameraFacingBillboard>();
		smash.transform.rotation = Quaternion.Euler(0, 30, 0);
		Match();
		Assert.False(ortho.activeSelf);
		Assert.Equal(2, camera.trackables.Count);
		p1.transform.position = new Vector3(-2, 0, 0);
		p2.transform.position = new Vector3(8, 0, 0);
		Step();
		// Worked numbers: z = −5 / tan 30° ≈ −8.66, so (z + 5) / −25 ≈ 0.146 and the x limit is 1
		// + 10 × 0.146 ≈ 2.46. The players' midpoint at 3 is clamped to that limit.
		float z = -5 / Mathf.Tan(30 * Mathf.Deg2Rad);
		float limit = Mathf.Lerp(1, 11, (z + 5) / -25);
		Assert.Equal(limit, smash.transform.position.x, 3);
		Assert.Equal(z, smash.transform.position.z, 3);
		// The billboard takes the camera's facing.
		Assert.Equal(smash.transform.rotation * Vector3.forward, billboard.transform.rotation * Vector3.forward);
		// With one player left at x −2, the camera zooms fully in to z −5, and its x is clamped to
		// the zoomed limit of 1, giving −1.
		p2.SetActive(false);
		Step();
		Assert.Equal(-1, smash.transform.position.x);
		Assert.Equal(-5, smash.transform.position.z);
	}
}
