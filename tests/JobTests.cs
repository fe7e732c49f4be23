/*
 * Runs each job of the game end to end. A test loads the scene, then drives it through SceneTest's
 * helpers and EngineHost frames, clicks and slider moves, and checks the texts, tagged objects and
 * GameStats values that result. Ducks placed with speed 0 stay where they are, so distance alone
 * decides what touches them. NewStart followed by Load stands for a second start of the program
 * that keeps PlayerPrefs, so a test can check what lasts from one start to the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One short test a job, through the game scene as the example runs it.
/// </summary>
public class JobTests : SceneTest {

	[Fact]
	public void LevelsStartFinishAndResumeWhereTheyWere() {
		Load();
		// The camera check compares the exact string that Vector3.ToString gives, as the first
		// frame leaves it.
		Assert.Equal("(30.0, 50.0, 10.0)", Camera.main.transform.position.ToString());
		Assert.Equal("Score: 5", Text("Score"));
		Assert.Equal("Hp: 4", Text("Hp"));
		// Two turrets to begin with, sorted by name so their order in the scene does not matter.
		Assert.Equal(new[] { "TurretGun", "TurretMortar" }, Tagged("Turret").Select(t => t.name).OrderBy(n => n));

		// A duck near the path's end heading for node 5 costs the defender one hit point within
		// half a second, so 4 becomes 3.
		Duck("EnemyYellow_Upg0", new Vector3(59, 0, 0), 5);
		EngineHost.Run(0.5f);
		Assert.Equal(3, GameStats.DefenderHitPoints);
		// With one hit point left, the next such duck ends the level: Level1 is built and the
		// camera rises to y 60.
		GameStats.DefenderHitPoints = 1;
		Duck("EnemyYellow_Upg0", new Vector3(59, 0, 0), 5);
		EngineHost.Run(0.5f);
		Assert.NotNull(GameObject.Find("Level1"));
		Assert.Equal(60, Camera.main.transform.position.y);

		// After a new start Level1 is loaded again, so the level reached lasts in PlayerPrefs;
		// finishing it brings Level0 back and stores 0 as LastLevel.
		NewStart();
		Load();
		Assert.NotNull(GameObject.Find("Level1"));
		Assert.Null(GameObject.Find("Level0"));
		GameObject.Find("GameController").GetComponent<LevelController>().OnLevelFinished();
		Assert.NotNull(GameObject.Find("Level0"));
		Assert.Equal(0, PlayerPrefs.GetInt("LastLevel"));
	}

	[Fact]
	public void DucksWalkThePathAndPayAtTargetNodes() {
		Load();
		// Money starts at 10 (see the attacker money test), so 12 after one second means this duck
		// earned 2 on its way; z above 1 shows it has moved off z 0.
		GameObject duck = Duck("EnemyYellow_Upg0", new Vector3(18, 0, 0));
		EngineHost.Run(1);
		Assert.Equal(12, GameStats.AttackerScore);
		Assert.True(duck.transform.position.z > 1);
	}

	[Fact]
	public void ClickingTheSpawnButtonBuysTheCurrentDuck() {
		Load();
		// Counted before the click so that only the bought duck is measured.
		int ducks = Tagged("Enemy").Length;
		// One duck costs 5 of the starting 10, and the text shows it at once with no frame run.
		Click("SpawnButton");
		Assert.Equal("$: 5", Text("Money"));
		Assert.Equal(ducks + 1, Tagged("Enemy").Length);
		// With 4 the duck can't be paid and nothing is spent; a press held for one second spends
		// nothing even with 10, unlike the 0.4 s hold in RuleTests, which buys.
		GameStats.AttackerScore = 4;
		Click("SpawnButton");
		Assert.Equal(4, GameStats.AttackerScore);
		GameStats.AttackerScore = 10;
		Click("SpawnButton", 1);
		Assert.Equal(10, GameStats.AttackerScore);
	}

	[Fact]
	public void TheSpawnSliderBuysTheCurrentKindOnItsOwnUntilSetToZero() {
		Load();
		// At slider value 1, two and a half seconds buy one duck (10 down to 5); at 0, two more
		// seconds buy none.
		EngineHost.Slide("SpawnSlider", 1);
		EngineHost.Run(2.5f);
		Assert.Equal(5, GameStats.AttackerScore);
		EngineHost.Slide("SpawnSlider", 0);
		EngineHost.Run(2);
		Assert.Equal(5, GameStats.AttackerScore);
	}

	[Fact]
	public void NextSwitchesTheDuckKindWithItsOwnSliderValue() {
		Load();
		Slider slider = GameObject.Find("SpawnSlider").GetComponent<Slider>();
		// Red starts at 0, and three Next clicks bring yellow back with the 1.5 it was left at, so
		// each kind keeps its own slider value.
		EngineHost.Slide("SpawnSlider", 1.5f);
		Click("Next");
		Assert.NotNull(GameObject.Find("AvatarRed"));
		Assert.Null(GameObject.Find("AvatarYellow"));
		Assert.Equal(0, slider.value);
		Click("Next");
		Click("Next");
		Assert.NotNull(GameObject.Find("AvatarYellow"));
		Assert.Equal(1.5f, slider.value);
	}

	[Fact]
	public void TheUpgradeButtonUpgradesTheDuckThroughTheDialog() {
		Load();
		// With 10 the dialog only names the duck and is closed with Cancel3Button; with 100 it
		// offers the upgrade for 20.
		Click("UpgradeButton");
		Assert.Equal("Yellow Duck", Text("Name"));
		Click("Cancel3Button");
		GameStats.AttackerScore = 100;
		Click("UpgradeButton");
		Assert.Equal("Upgrade for $20 ?", Text("UpgradeText"));
		// Cancel spends nothing and removes ModalPanel.
		Click("CancelButton");
		Assert.Null(GameObject.Find("ModalPanel"));
		Assert.Equal(100, GameStats.AttackerScore);
		// HpButton pays 20 (100 to 80); the next offer is the HP upgrade at 40, and Ok pays it,
		// leaving 40.
		Click("UpgradeButton");
		Click("HpButton");
		Assert.Equal(80, GameStats.AttackerScore);
		Click("UpgradeButton");
		Assert.Equal("Upgrade HP for $40 ?", Text("UpgradeText"));
		Click("OkButton");
		Assert.Equal(40, GameStats.AttackerScore);

		// After a new start the yellow spawner still sends the twice-upgraded HP duck, so upgrades
		// last in PlayerPrefs.
		NewStart();
		Load();
		SpawnUpgradeController yellow = GameObject.Find("SpawnYellow").GetComponent<SpawnUpgradeController>();
		Assert.Equal("EnemyYellow_Upg2_HP", yellow.GetCurrentSpawn().name);
	}

	[Fact]
	public void TheDefenderBuysTurretsByItsPlanThenUpgradesThem() {
		Load();
		// With 15 the defender buys a freeze turret within ten seconds; with 1000 it goes on to
		// TurretGun2 within thirty.
		GameStats.DefenderScore = 15;
		EngineHost.Run(10);
		Assert.Contains(Tagged("Turret"), t => t.name == "TurretFreeze");
		GameStats.DefenderScore = 1000;
		EngineHost.Run(30);
		Assert.Contains(Tagged("Turret"), t => t.name == "TurretGun2");
	}

	[Fact]
	public void TurretsShootAndKillTheDucksInRange() {
		Load();
		ClearDucks();
		// Each turret faces one stationary duck 3 units to its +x; from -100, -90 means the two
		// kills paid 10 in all.
		GameStats.DefenderScore = -100;
		foreach (GameObject turret in Tagged("Turret")) {
			Duck("EnemyYellow_Upg0", turret.transform.position + new Vector3(3, 0, 0), 1, 0);
		}
		EngineHost.Run(5);
		Assert.Empty(Tagged("Enemy"));
		Assert.Equal(-90, GameStats.DefenderScore);
	}

	[Fact]
	public void AShieldTakesBulletsUntilItsHitPointsAreGone() {
		Load();
		ClearDucks();
		// The shielded duck sits 4 units from TurretGun. Its shield starts at 3 (see the DuckStats
		// rule), so after 1.5 s it has lost 2 while the duck keeps all 3; two seconds later the
		// shield is gone and the duck has lost 1.
		GameObject gun = Tagged("Turret").First(t => t.name == "TurretGun");
		GameObject duck = Duck("EnemyYellow_Upg1_Shield", gun.transform.position + new Vector3(4, 0, 0), 1, 0);
		EngineHost.Run(1.5f);
		Assert.Equal(1, duck.GetComponentInChildren<ShieldCollider>().hp);
		Assert.Equal(3, duck.GetComponent<Damageable>().hp);
		EngineHost.Run(2);
		Assert.Null(duck.GetComponentInChildren<ShieldCollider>());
		Assert.Equal(2, duck.GetComponent<Damageable>().hp);
	}

	[Fact]
	public void TheFreezeTowersPulseSlowsDucksToHalfSpeed() {
		Load();
		ClearDucks();
		// A freeze turret far from the map's own, with a speed-1 duck 3 units off: speed is
		// untouched at 0.1 s and halved by 0.6 s.
		Object.Instantiate(Prefab("TurretFreeze"), new Vector3(100, 0, 100), Quaternion.identity);
		GameObject duck = Duck("EnemyYellow_Upg0", new Vector3(100, 0, 103), 1, 1);
		EngineHost.Run(0.1f);
		Assert.Equal(1, duck.GetComponent<PathMover>().speed);
		EngineHost.Run(0.5f);
		Assert.Equal(0.5f, duck.GetComponent<PathMover>().speed);
	}

	[Fact]
	public void DucksWreckTheTurretsTheyTouchAndExplosionsThoseInRange() {
		Load();
		ClearDucks();
		GameObject[] turrets = Tagged("Turret");
		int spots = Tagged("TurretSpot").Length;
		// A duck on a turret wrecks it within 0.1 s: the turret is destroyed, one more TurretSpot
		// exists, and the attacker gets the turret's price, read from the prefab of the same name,
		// on top of its 10.
		Duck("EnemyYellow_Upg0", turrets[0].transform.position, 1, 0);
		EngineHost.Run(0.1f);
		Assert.True(turrets[0] == null);
		Assert.Equal(spots + 1, Tagged("TurretSpot").Length);
		int paid = 10 + Prefab(turrets[0].name).GetComponent<TurretStats>().price;
		Assert.Equal(paid, GameStats.AttackerScore);

		// A black duck killed at once, 3 units from the second turret, wrecks that one too and
		// adds its price.
		GameObject black = Duck("EnemyBlack_Upg0", turrets[1].transform.position + new Vector3(3, 0, 0), 1, 0);
		black.GetComponent<Damageable>().TakeDamage(100);
		EngineHost.Run(0.1f);
		Assert.True(turrets[1] == null);
		Assert.Equal(paid + turrets[1].GetComponent<TurretStats>().price, GameStats.AttackerScore);
	}

	[Fact]
	public void MoneyScoreAndHpFollowTheGame() {
		Load();
		// The HUD texts follow GameStats after one frame.
		GameStats.AttackerScore = 42;
		GameStats.DefenderScore = 7;
		GameStats.DefenderHitPoints = 2;
		EngineHost.Frame(EngineHost.FrameSeconds);
		Assert.Equal("$: 42", Text("Money"));
		Assert.Equal("Score: 7", Text("Score"));
		Assert.Equal("Hp: 2", Text("Hp"));
	}

	[Fact]
	public void TheClockSetsTheGameSpeedExceptWhilePaused() {
		Load();
		// While paused, moving the Clock leaves Time.timeScale as it was; Resume applies the value
		// set meanwhile.
		EngineHost.Slide("Clock", 2);
		Assert.Equal(2, Time.timeScale);
		Click("Pause");
		EngineHost.Slide("Clock", 0.5f);
		Assert.Equal(2, Time.timeScale);
		Click("Resume");
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void TheAttackerStartsWithTenKeepsItsMoneyAndGetsTheIdleBonus() {
		Load();
		// The attacker starts with 10; with 30 saved and the timer set 100 seconds back, the next
		// start holds 50.
		Assert.Equal("$: 10", Text("Money"));
		GameStats.AttackerScore = 30;
		PlayerPrefs.SetString("AttackerTimer", DateTime.Now.AddSeconds(-100).ToString());
		NewStart();
		Load();
		Assert.Equal(50, GameStats.AttackerScore);
	}

	[Fact]
	public void RestartClearsDucksAndTurretsWithoutPayingAndSetsTheLevelUpAgain() {
		Load();
		// Everything present before Restart is destroyed; money goes back to 10 with nothing paid
		// for the wrecked turrets, hp shows 4 and new turrets stand.
		GameObject[] before = Tagged("Turret").Concat(Tagged("Enemy")).ToArray();
		GameStats.DefenderHitPoints = 2;
		Click("Restart");
		Assert.All(before, g => Assert.True(g == null));
		Assert.Equal(10, GameStats.AttackerScore);
		Assert.Equal("Hp: 4", Text("Hp"));
		Assert.NotEmpty(Tagged("Turret"));
	}

	[Fact]
	public void TheDialogsPanelComesToTheFrontAndTheScreenStaysAwake() {
		Load();
		// A sleepTimeout of -1 keeps the screen on; the opened dialog's panel is the canvas's last
		// child, so it is drawn on top.
		Assert.Equal(-1, Screen.sleepTimeout);
		Transform canvas = GameObject.Find("Canvas").transform;
		Click("UpgradeButton");
		Assert.Equal("ModalPanel", canvas.GetChild(canvas.childCount - 1).name);
	}

	[Fact]
	public void TheStoreSceneOpensTheExampleWindow() {
		// Only the store example runs here, with no game scene; one frame opens its window.
		new GameObject("Store").AddComponent<Soomla.Store.Example.Example>();
		EngineHost.Frame(EngineHost.FrameSeconds);
		Assert.NotNull(GameObject.Find("ExampleWindow"));
	}
}
