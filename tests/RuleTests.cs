/*
 * Checks, one rule at a time, the limits and edge cases behind the jobs: purchases when money is
 * short, clamped bonuses, payments that must happen once, slowing that must not stack, and what
 * DuckStats reads from an object. Some tests call a single component directly instead of clicking,
 * and some build only the objects they need.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest {

	[Fact]
	public void SpawnCostsTheDucksValueAndRefusesWhatCannotBePaid() {
		// GameScene.Load without a frame, so the bought duck is the only Enemy; at 5 the duck
		// takes all of it, and at 0 a second purchase makes none.
		GameScene.Load();
		EnemySpawner spawner = GameObject.Find("EnemySpawner").GetComponent<EnemySpawner>();
		GameStats.AttackerScore = 5;
		spawner.Spawn(Prefab("EnemyYellow_Upg0"));
		Assert.Equal(0, GameStats.AttackerScore);
		Assert.Single(Tagged("Enemy"));
		spawner.Spawn(Prefab("EnemyYellow_Upg0"));
		Assert.Single(Tagged("Enemy"));
	}

	[Fact]
	public void TheTurretPlanHoldsUntilPaidThenPurchasesAreRandomWhileTilesAreFree() {
		Load();
		TurretSpawner spawner = GameObject.Find("TurretMap").GetComponent<TurretSpawner>();
		// 14 buys nothing and 15 buys the freeze turret for all 15; from 100 a purchase spends
		// some, and the call after it spends nothing more.
		GameStats.DefenderScore = 14;
		spawner.Spawn();
		Assert.Equal(14, GameStats.DefenderScore);
		GameStats.DefenderScore = 15;
		spawner.Spawn();
		Assert.Equal(0, GameStats.DefenderScore);
		Assert.Contains(Tagged("Turret"), t => t.name == "TurretFreeze");
		GameStats.DefenderScore = 100;
		spawner.Spawn();
		Assert.True(GameStats.DefenderScore < 100);
		int left = GameStats.DefenderScore;
		spawner.Spawn();
		Assert.Equal(left, GameStats.DefenderScore);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1e7, 1000)]
	public void TheIdleBonusIsAtLeastOneAndAtMostAThousand(double idleSeconds, int bonus) {
		// The timer is saved 0 or 10,000,000 seconds back, with only AttackerTimer built; the
		// bonus comes out as 1 and 1000, added to the starting 10.
		PlayerPrefs.SetString("AttackerTimer", DateTime.Now.AddSeconds(-idleSeconds).ToString());
		new GameObject("GameController").AddComponent<AttackerTimer>();
		EngineHost.Frame(EngineHost.FrameSeconds);
		Assert.Equal(10 + bonus, GameStats.AttackerScore);
	}

	[Fact]
	public void AWreckedTurretPaysOnceEvenWhenTouchedTwiceInAFrame() {
		Load();
		ClearDucks();
		GameObject turret = Tagged("Turret")[0];
		int spots = Tagged("TurretSpot").Length;
		// Two stationary ducks on one turret in the same frame: it pays its price once and leaves
		// one new TurretSpot.
		Duck("EnemyYellow_Upg0", turret.transform.position, 1, 0);
		Duck("EnemyYellow_Upg0", turret.transform.position, 1, 0);
		EngineHost.Frame(EngineHost.FrameSeconds);
		Assert.Equal(10 + turret.GetComponent<TurretStats>().price, GameStats.AttackerScore);
		Assert.Equal(spots + 1, Tagged("TurretSpot").Length);
	}

	[Fact]
	public void SlowingHalvesTheSpeedOnceAndWearsOffAfterASecond() {
		Load();
		GameObject duck = Duck("EnemyYellow_Upg0", new Vector3(100, 0, 100));
		PathMover mover = duck.GetComponent<PathMover>();
		// Right after DoSlow the speed is still 4; after a frame and two more calls it is 2,
		// halved once, and 1.1 s later it is back to 4.
		duck.GetComponent<Slowable>().DoSlow();
		Assert.Equal(4, mover.speed);
		EngineHost.Frame(EngineHost.FrameSeconds);
		duck.GetComponent<Slowable>().DoSlow();
		duck.GetComponent<Slowable>().DoSlow();
		Assert.Equal(2, mover.speed);
		EngineHost.Run(1.1f);
		Assert.Equal(4, mover.speed);
	}

	[Fact]
	public void ALongPressIsMeasuredInRealTimeWhateverTheGameSpeed() {
		Load();
		// At game speed 3 a 0.4 s hold still buys a duck, 10 down to 5, while a one-second hold
		// buys none (see the spawn-button job).
		EngineHost.Slide("Clock", 3);
		Click("SpawnButton", 0.4f);
		Assert.Equal(5, GameStats.AttackerScore);
	}

	[Fact]
	public void DuckStatsStripTheNameAndReadOnlyWhatTheDuckHas() {
		GameScene.Load();
		// The name drops the prefab's prefix and upgrade suffix, so EnemyYellow_Upg1_Shield gives
		// Yellow Duck; an empty object reads as zeros with no protection field.
		var shielded = new DuckStats(Prefab("EnemyYellow_Upg1_Shield"));
		Assert.Equal("Yellow Duck", shielded.name);
		Assert.Equal(new float[] { 3, 8, 4, 3, 3 }, new[] { shielded.hp, shielded.value, shielded.speed,
			shielded.protectionFieldHp, shielded.protectionFieldSize });
		var bare = new DuckStats(new GameObject("EnemyRed_Upg2_Speed"));
		Assert.Equal("Red Duck", bare.name);
		Assert.Equal(new float[] { 0, 0, 0 }, new[] { bare.hp, bare.value, bare.speed });
		Assert.False(bare.hasProtectionField);
	}

	[Fact]
	public void AKilledDuckPaysItsValueOnceAndASpawnDamageableLeavesOneSpawnerWhereItFell() {
		Load();
		ClearDucks();
		// Two hits of 10 on a red duck heading for node 3 pay 8 once, so -100 becomes -92. A frame
		// later one Effect and one RedSpawner exist, the spawner aims at node 3 too, and its duck
		// passes x 31 within half a second.
		GameObject red = Duck("EnemyRed_Upg0", new Vector3(30, 0, 20), 3);
		EngineHost.Frame(EngineHost.FrameSeconds);
		GameStats.DefenderScore = -100;
		red.GetComponent<Damageable>().TakeDamage(10);
		red.GetComponent<Damageable>().TakeDamage(10);
		Assert.Equal(-92, GameStats.DefenderScore);
		EngineHost.Frame(EngineHost.FrameSeconds);
		Assert.Single(GameObject.FindObjectsOfType<DelayedDestroyer>(), d => d.name == "Effect");
		EnemySpawner spawner = Assert.Single(GameObject.FindObjectsOfType<EnemySpawner>(), s => s.name == "RedSpawner");
		Assert.Equal(3, spawner.targetNodeIndex);
		EngineHost.Run(0.5f);
		Assert.True(Tagged("Enemy").Single().transform.position.x > 31);
	}
}
