/*
 * Each test starts a match with one or two named attacks on player 1, fires them through Press,
 * then finds what was spawned with Spawned and checks its velocity, damage, lifetime, owner and
 * ignore list. Hits are delivered by sending OnTriggerEnter straight to a missile with a player's
 * collider, not by moving it. Step advances the whole simulation, so every check after a Step sees
 * state that many frames later. The expected numbers assume player 1 faces negative x, starts at x
 * = -5 and that player 2 starts at 100 health.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class AttackTests : MatchTest
{
	/// <summary>
	/// Gathers every live component of type T in the scene into a list, so tests can use
	/// Assert.Single, Assert.Empty, Contains and FindAll on it. A destroyed object no longer shows
	/// up once its frame has passed.
	/// </summary>
	static List<T> Spawned<T>() where T : Component
	{
		return new List<T>((T[])Object.FindObjectsOfType(typeof(T)));
	}

	/// <summary>Player 1 presses the button for a frame while aiming in place (right stick, left trigger held), then lets go.</summary>
	void Press(string button, Vector2 aim = default(Vector2))
	{
		// The second Pad call keeps the aim and LT but drops the button, so each Press makes
		// exactly one down edge and always costs two frames. The cooldown and lifetime numbers in
		// the tests include these frames.
		Scene.Pad(PlayerIndex.One, Vector2.zero, aim, button, "LT");
		Step();
		Scene.Pad(PlayerIndex.One, Vector2.zero, aim, "LT");
		Step();
	}

	int Health(GameObject player) { return Get<PlayerHealth>(player).health; }

	[Fact]
	public void LineShotFiresAlongTheFacing()
	{
		Match("LineShot");
		Press("A");
		DamageOnHitBehavior shot = Assert.Single(Spawned<DamageOnHitBehavior>());
		Assert.Equal(new Vector3(-12, 0, 0), shot.GetComponent<LinearMotionController>().velocity);
		Assert.Equal(25, shot.damage);
		// Only one Dt has been taken from the 1.5 s lifetime by the time Press returns, so the
		// test expects 1.5 - Dt to three decimals.
		Assert.Equal(1.5f - Dt, shot.GetComponent<DeathOverTimeController>().timeRemaining, 3);
		Assert.Equal(PlayerNumber.PlayerOne, shot.GetComponent<MissileHost>().host);
		// The firer's own collider must be on the shot's ignore list; the Blink and Fireball tests
		// check the same rule for their marks and shards.
		Assert.Contains(p1.collider, shot.ignoreByObject);
		Assert.Equal("attack", p1.transform.Find("Model").GetComponent<Animation>().playing);
		// 100 starting health minus the shot's 25 damage gives the 75 checked below.
		shot.SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(75, Health(p2));
	}

	[Fact]
	public void OwnAndGlobalCooldownsBlockFiring()
	{
		Match("LineShot", "Boomerang");
		Press("A");
		// B is pressed two frames after A and spawns no boomerang, so one attack's firing also
		// blocks the other slot.
		Press("B");
		Assert.Empty(Spawned<BoomerangBehavior>());
		// After these 16 frames plus the Press frames, the shared block has run out and B fires.
		Step(16);
		Press("B");
		Assert.Single(Spawned<BoomerangBehavior>());
		Press("A");
		// The boomerang also carries a LinearMotionController, so it is filtered out; the single
		// one left is the first line shot, which proves A is still blocked.
		Assert.Single(Spawned<LinearMotionController>(), m => m.GetComponent<BoomerangBehavior>() == null);
		Step(20);
		Press("A");
		// After 20 more frames A fires again, giving two line shots because the first is still
		// alive.
		Assert.Equal(2, Spawned<DamageOnHitBehavior>().FindAll(m => m.GetComponent<BoomerangBehavior>() == null).Count);
	}

	[Fact]
	public void AimedShotNeedsAnAim()
	{
		Match("AimedShot");
		Press("A");
		// With a zero aim the aimed shot spawns nothing at all; aiming up gives it (0, 30, 0).
		Assert.Empty(Spawned<MissileHost>());
		Press("A", new Vector2(0, 1));
		Assert.Equal(new Vector3(0, 30, 0), Assert.Single(Spawned<LinearMotionController>()).velocity);
	}

	[Fact]
	public void BoomerangTurnsAndHealsTheCatcher()
	{
		Match("Boomerang");
		Press("A");
		BoomerangBehavior boomerang = Assert.Single(Spawned<BoomerangBehavior>());
		// On the way out the boomerang's lifetime timer is off, so it cannot expire before it
		// turns.
		Assert.False(boomerang.death.enabled);
		Assert.Equal(new Vector3(-10, 0, 0), boomerang.motion.velocity);
		boomerang.SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(85, Health(p2));
		// Health is set below full so that a heal would show; touching the outbound boomerang
		// leaves it at 80.
		Get<PlayerHealth>(p1).health = 80;
		boomerang.SendMessage("OnTriggerEnter", p1.collider);
		Assert.Equal(80, Health(p1));
		// Within 48 frames the velocity has flipped from -10 to +10 on x, and the boomerang
		// becomes both catchable and timed.
		Step(48);
		Assert.Equal(new Vector3(10, 0, 0), boomerang.motion.velocity);
		Assert.True(boomerang.death.enabled && boomerang.heal.canBeCaught);
		boomerang.SendMessage("OnTriggerEnter", p1.collider);
		// Catching it on the way back heals the firer by 10, 80 to 90; it hit player 2 for 15 on
		// the way out, 100 to 85.
		Assert.Equal(90, Health(p1));
	}

	[Fact]
	public void ShockwaveRingsTheFirer()
	{
		Match("Shockwave");
		Press("A");
		List<LinearMotionController> wave = Spawned<LinearMotionController>();
		// The ring is eight missiles of equal speed 8 and damage 10, and two of them go straight
		// up and straight left.
		Assert.Equal(8, wave.Count);
		foreach (LinearMotionController missile in wave)
		{
			Assert.Equal(8, missile.velocity.magnitude, 3);
			Assert.Equal(10, missile.GetComponent<DamageOnHitBehavior>().damage);
		}
		Assert.Contains(wave, m => m.velocity == new Vector3(0, 8, 0));
		Assert.Contains(wave, m => m.velocity == new Vector3(-8, 0, 0));
	}

	[Fact]
	public void BlinkMovesAndLeavesDamagingMarks()
	{
		Match("Blink");
		// Aiming right moves player 1 from x = -5 to about x = 0 and leaves one mark at each end
		// of the jump.
		Press("A", new Vector2(1, 0));
		Assert.Equal(0, p1.transform.position.x, 1);
		List<DamageOnHitBehavior> marks = Spawned<DamageOnHitBehavior>();
		Assert.Equal(2, marks.Count);
		Assert.Contains(marks, m => m.transform.position.x == -5);
		Assert.Contains(marks, m => m.transform.position.x == 0);
		foreach (DamageOnHitBehavior mark in marks)
		{
			Assert.Equal(10, mark.damage);
			Assert.Contains(p1.collider, mark.ignoreByObject);
		}
		Assert.Equal(11, p1.layer);
		// Within 20 frames both marks have been removed.
		Step(20);
		Assert.Empty(Spawned<DamageOnHitBehavior>());
	}

	[Fact]
	public void SwarmSendsWavesOfWanderingCrows()
	{
		Match("SwarmMissiles");
		Press("A");
		// Right after the press only one timed object exists and there are no crows yet.
		Assert.Single(Spawned<DeathOverTimeController>());
		// By frame 17 the first wave of three crows has spawned with power 2 and frequency 0.2; 40
		// frames later there are nine.
		Step(17);
		List<RandomMotionController> crows = Spawned<RandomMotionController>();
		Assert.Equal(3, crows.Count);
		Assert.Equal(2, crows[0].power);
		Assert.Equal(0.2f, crows[0].frequency);
		Step(40);
		Assert.Equal(9, Spawned<RandomMotionController>().Count);
	}

	[Fact]
	public void BombFallsFasterAndFaster()
	{
		Match("Bomb");
		Press("A");
		LinearMotionAccel bomb = Assert.Single(Spawned<LinearMotionAccel>());
		Assert.Equal(new Vector3(0, -5, 0), bomb.velocity);
		Assert.Equal(30, bomb.GetComponent<DamageOnHitBehavior>().damage);
		// The rigidbody's speed is read once and compared after 10 frames. Requiring speed < 0
		// makes sure the bomb was already falling and is now falling faster.
		float speed = bomb.rigidbody.velocity.y;
		Step(10);
		Assert.True(bomb.rigidbody.velocity.y < speed && speed < 0);
	}

	[Fact]
	public void IgniteBurnsAndHitsBurningTargetsHarder()
	{
		Match("Ignite");
		Press("A", new Vector2(1, 0));
		IgniteOnHitBehavior flame = Assert.Single(Spawned<IgniteOnHitBehavior>());
		// The flame carries no Flames child of its own.
		Assert.Null(flame.transform.Find("Flames"));
		// The first hit does 5 damage and puts 10 burn ticks on player 2, credited to player 1.
		flame.SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(95, Health(p2));
		Assert.Equal(10, Get<Burning>(p2).ticksRemaining);
		Assert.Equal(PlayerNumber.PlayerOne, Get<Burning>(p2).lastBurnSource);
		Step();
		// Hitting player 2 again while burning takes health from 95 to 70, far more than the first
		// hit.
		flame.SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(70, Health(p2));
	}

	[Fact]
	public void FireballBurstsIntoShardsThatKeepItsIgnoreList()
	{
		Match("Fireball");
		Press("A", new Vector2(0, 1));
		ExplodeOnDeathBehavior fireball = Assert.Single(Spawned<ExplodeOnDeathBehavior>());
		Assert.True(fireball.enabled);
		// The hit only marks the fireball for removal; the Step lets the removal and the burst
		// happen.
		fireball.SendMessage("OnTriggerEnter", p2.collider);
		Step();
		// Unity's overloaded == reports a destroyed object as null even though the reference
		// remains, so this checks destruction.
		Assert.True(fireball == null);
		List<IgniteOnHitBehavior> shards = Spawned<IgniteOnHitBehavior>();
		// The four shards fly at speed 8, each carrying 5 burn ticks and player 1's ownership.
		// Both their ignite and damage ignore lists keep the firer's collider.
		Assert.Equal(4, shards.Count);
		foreach (IgniteOnHitBehavior shard in shards)
		{
			Assert.Equal(8, shard.GetComponent<LinearMotionController>().velocity.magnitude, 3);
			Assert.Equal(5, shard.ticks);
			Assert.Equal(PlayerNumber.PlayerOne, shard.GetComponent<MissileHost>().host);
			Assert.Contains(p1.collider, shard.ignoreByObject);
			Assert.Contains(p1.collider, shard.GetComponent<DamageOnHitBehavior>().ignoreByObject);
		}
	}

	[Fact]
	public void StackingShotSealsOnTheThirdHitInARow()
	{
		Match("StackingShot");
		for (int i = 0; i < 3; i++)
		{
			Press("A");
			Assert.Single(Spawned<StackingShotBehavior>()).SendMessage("OnTriggerEnter", p2.collider);
			// Sixty frames between shots keeps each press clear of the cooldown; three hits in a
			// row take player 2 from 100 to 0.
			Step(60);
		}
		Assert.Equal(0, Health(p2));
		// Exactly one event is logged, a death credited to the firer.
		PlayerDiedEvent death = Assert.IsType<PlayerDiedEvent>(Assert.Single(MatchEventLog.events));
		Assert.Equal(PlayerNumber.PlayerOne, death.killer);
	}

	[Fact]
	public void StackingShotMissResetsTheSeal()
	{
		Match("StackingShot");
		// stackShotAttack is private on PlayerAttack, so reflection reads it to inspect its stacks
		// list directly.
		StackingShotMissile seal = (StackingShotMissile)Get<PlayerAttack>(p1).GetType().GetField("stackShotAttack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Get<PlayerAttack>(p1));
		Press("A");
		Assert.Single(Spawned<StackingShotBehavior>()).SendMessage("OnTriggerEnter", p2.collider);
		Step(60);
		Assert.Single(seal.stacks);
		// This second shot is never sent a hit, and within 100 frames that miss empties the stacks
		// gathered by the first hit.
		Press("A");
		Step(100);
		Assert.Empty(seal.stacks);
	}

	[Fact]
	public void CompassShotLevelsUpAfterFourDirections()
	{
		Match("CompassShot");
		// The four aims cover up, right, down and left, and each shot is hit onto player 2 before
		// the next one.
		foreach (Vector2 aim in new[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) })
		{
			Press("A", aim);
			CompassShotBehavior shot = Assert.Single(Spawned<CompassShotBehavior>());
			// The cast to Vector2 drops z, so the check is that the shot flies along the aim at
			// speed 12.
			Assert.Equal(aim * 12, (Vector2)shot.GetComponent<LinearMotionController>().velocity);
			Assert.Equal(10, shot.GetComponent<DamageOnHitBehavior>().damage);
			shot.SendMessage("OnTriggerEnter", p2.collider);
			Step(100);
		}
		// After all four directions have hit, the next shot, fired with no aim, does 20 damage
		// instead of 10.
		Press("A");
		Assert.Equal(20, Assert.Single(Spawned<DamageOnHitBehavior>()).damage);
	}

	[Fact]
	public void ExecuteDealsDamageFromMissingHealth()
	{
		Match("Execute");
		Press("A");
		ExecuteDamageOnHitBehavior shot = Assert.Single(Spawned<ExecuteDamageOnHitBehavior>());
		Assert.Equal(new Vector3(-10, 0, 0), shot.GetComponent<LinearMotionController>().velocity);
		// The damage depends on health already lost, so player 2's health is lowered before the
		// hit; from 40 it ends at 3.
		Get<PlayerHealth>(p2).health = 40;
		shot.SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(3, Health(p2));
	}

	[Fact]
	public void BarrierReplacesTheLastOne()
	{
		Match("Barrier");
		// Both barrier types get the same setup and must behave the same; the new component
		// replaces barrierAttack on PlayerAttack each time.
		foreach (System.Type type in new[] { typeof(Barrier), typeof(BarrierTest) })
		{
			Attack barrier = (Attack)p1.AddComponent(type);
			barrier.cooldown = 5;
			Scene.Set(barrier, "horizontalName", "BarrierHorizontal");
			Scene.Set(barrier, "verticalName", "BarrierVertical");
			Scene.Set(barrier, "horizontalDistance", 3f);
			Scene.Set(barrier, "upwardDistance", 2f);
			Scene.Set(Get<PlayerAttack>(p1), "barrierAttack", barrier);
			// Colliders left from the previous pass are destroyed, and the 20 frames let that
			// removal finish before the new barrier is counted.
			foreach (BoxCollider old in Spawned<BoxCollider>()) Object.Destroy(old.gameObject);
			Step(20);
			Press("A", new Vector2(0, 1));
			BoxCollider first = Assert.Single(Spawned<BoxCollider>());
			Assert.Equal("Cube", first.name);
			// Aiming up places the barrier at the firer's x (-5) and upwardDistance (2) above the
			// firer.
			Assert.Equal(-5, first.transform.position.x);
			Assert.Equal(p1.transform.position.y + 2, first.transform.position.y, 0);
			// After 300 frames the cooldown has passed. Aiming right then puts a new barrier at -5
			// + horizontalDistance 3 = -2, and the first one is gone.
			Step(300);
			Press("A", new Vector2(1, 0));
			BoxCollider second = Assert.Single(Spawned<BoxCollider>());
			Assert.Equal(-2, second.transform.position.x);
		}
	}

	[Fact]
	public void DodgeballIsThrownOnceAndPickedUpIntoAnEmptyFirstSlot()
	{
		Match("Dodgeball");
		DodgeballController arena = new GameObject("Arena").AddComponent<DodgeballController>();
		arena.player1 = p1;
		arena.player2 = p2;
		// Seats 3 and 4 share one inactive object, and player 2 is switched off. After one frame
		// with the controller present, player 2 is active again while the empty seat stays off.
		arena.player3 = arena.player4 = new GameObject("Empty Seat");
		arena.player3.SetActive(false);
		p2.SetActive(false);
		Step();
		Assert.True(p2.activeSelf);
		Assert.False(arena.player3.activeSelf);
		Press("A");
		DodgeballBehavior ball = Assert.Single(Spawned<DodgeballBehavior>());
		Assert.Equal(new Vector3(-15, 0, 0), ball.GetComponent<LinearMotionController>().velocity);
		Assert.Equal(1000, ball.GetComponent<DamageOnHitBehavior>().damage);
		Assert.Equal(Color.red, ball.renderer.material.color);
		// Throwing empties the first slot, so the second press finds nothing to fire.
		Assert.Equal("NONE", Get<PlayerAttack>(p1).attack1Name);
		Press("A");
		Assert.Single(Spawned<DodgeballBehavior>());
		// Hitting a wall stops the ball's motion, and it stays in place to be picked up.
		ball.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<BoxCollider>());
		Step();
		Assert.False(ball.GetComponent<LinearMotionController>().enabled);
		// A player whose first slot already holds an attack does not pick the ball up. With the
		// slot set to NONE the second touch takes it into that slot, leaves 100 health and removes
		// the ball.
		Get<PlayerAttack>(p2).attack1Name = "LineShot";
		ball.SendMessage("OnTriggerEnter", p2.collider);
		Get<PlayerAttack>(p2).attack1Name = "NONE";
		ball.SendMessage("OnTriggerEnter", p2.collider);
		Step();
		Assert.Equal("Dodgeball", Get<PlayerAttack>(p2).attack1Name);
		Assert.Equal(100, Health(p2));
		Assert.True(ball == null);
	}

	[Fact]
	public void DodgeballKillIsCreditedToTheThrower()
	{
		Match("Dodgeball");
		// Player 2's pad throws the ball, so the kill on player 1 must be credited to PlayerTwo.
		Scene.Pad(PlayerIndex.Two, "A");
		Step();
		Assert.Single(Spawned<DodgeballBehavior>()).SendMessage("OnTriggerEnter", p1.collider);
		Assert.Equal(PlayerNumber.PlayerTwo, Assert.IsType<PlayerDiedEvent>(Assert.Single(MatchEventLog.events)).killer);
	}

	[Fact]
	public void DodgeballThrowsFromTheSecondSlotAndDiagonallyAtItsSpeed()
	{
		Match("LineShot", "Dodgeball");
		Press("B");
		Assert.Single(Spawned<DodgeballBehavior>());
		Assert.Equal("NONE", Get<PlayerAttack>(p1).attack2Name);
		// Firing the component directly toward NE must give a missile that moves upward at the
		// same speed 15 as a straight throw.
		Get<DodgeballMissile>(p1).Fire(Direction.NE, Vector3.zero);
		Assert.Contains(Spawned<LinearMotionController>(), m => m.velocity.y > 0 && System.Math.Abs(m.velocity.magnitude - 15) < 0.001f);
	}

	[Fact]
	public void DodgingPlayersArePassedThrough()
	{
		Match("LineShot");
		// Player 2 holds Y through the shot, and the test expects Dodging to be set and the hit to
		// do no damage.
		Scene.Pad(PlayerIndex.Two, "Y");
		Press("A");
		Assert.True(Get<PlayerDodge>(p2).Dodging);
		Assert.Single(Spawned<DamageOnHitBehavior>()).SendMessage("OnTriggerEnter", p2.collider);
		Assert.Equal(100, Health(p2));
	}
}
