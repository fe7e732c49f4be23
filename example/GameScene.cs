// The game scene, built in code since the engine's scene files are not part of this project; the
// example and the tests load it alike. Prefabs are kept under the inactive "Prefabs" object.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Load builds the whole scene in one pass, and its steps follow the references between objects.
/// Each object is made before the fields that point at it, so the effect prefabs come first, then
/// the ducks, the bullets, and the best turret before the turrets that upgrade into it. The path,
/// the levels and the UI that use them come last. Make places every object, and Prefab files it
/// under the static prefabs root, so Load must create that root first. Calling Load again adds a
/// second full set of objects and repoints prefabs at the new root.
/// </summary>
public static class GameScene {

	public static GameObject prefabs;

	public static void Load() {
		// The root is deactivated before any prefab gets a script. AddComponent calls OnEnable
		// only on active objects, and frames run only active ones, so the prefab scripts stay idle
		// until Instantiate copies them.
		prefabs = Make("Prefabs", null);
		prefabs.SetActive(false);
		GameObject effect = Prefab("Effect");
		effect.AddComponent<DelayedDestroyer>();
		GameObject explosion = Prefab("Explosion");
		explosion.AddComponent<DelayedDestroyer>();
		explosion.AddComponent<DestroyTurrets>().range = 8;
		GameObject tile = Prefab("Tile", "TurretSpot");

		// Ducks, named as DuckStats expects: a base duck and its HP, Speed and Shield upgrades.
		GameObject yellow = Duck<Damageable>("EnemyYellow_Upg0", 3, 5, 4, effect);
		// The arguments are hp, value and speed. Against the base duck's 3 HP and speed 4, the HP
		// track gives 6 then 10 HP and the Speed track gives speed 6 then 8, while value climbs 5,
		// 8, 12 along every track.
		GameObject hp1 = Duck<Damageable>("EnemyYellow_Upg1_HP", 6, 8, 4, effect);
		GameObject hp2 = Duck<Damageable>("EnemyYellow_Upg2_HP", 10, 12, 4, effect);
		GameObject speed1 = Duck<Damageable>("EnemyYellow_Upg1_Speed", 3, 8, 6, effect);
		GameObject speed2 = Duck<Damageable>("EnemyYellow_Upg2_Speed", 3, 12, 8, effect);
		// Shield returns the duck it was given, so the wrapped call still yields the duck. Its
		// shield child gets 3 HP at scale 3 here, and 6 HP at scale 4 on the second upgrade.
		GameObject shield1 = Shield(Duck<Damageable>("EnemyYellow_Upg1_Shield", 3, 8, 4, effect), 3, 3);
		GameObject shield2 = Shield(Duck<Damageable>("EnemyYellow_Upg2_Shield", 3, 12, 4, effect), 6, 4);
		// This prefab is made before the red duck because the duck's SpawnDamageable points at it.
		GameObject redSpawner = Prefab("RedSpawner");
		redSpawner.AddComponent<EnemySpawner>().enemyPrefab = yellow;
		redSpawner.GetComponent<EnemySpawner>().spawnFreq = 1.5f;
		redSpawner.AddComponent<DelayedDestroyer>().delay = 3;
		GameObject red = Duck<SpawnDamageable>("EnemyRed_Upg0", 4, 8, 3, effect);
		red.GetComponent<SpawnDamageable>().spawnee = redSpawner;
		// The black duck carries the explosion, which has DestroyTurrets with range 8, where the
		// other ducks carry the plain effect.
		GameObject black = Duck<Damageable>("EnemyBlack_Upg0", 5, 10, 3, explosion);

		// Turrets, each upgraded into a better one; the best one's upgrade is out of reach.
		GameObject bullet = Prefab("Bullet", "Bullet");
		bullet.AddComponent<BulletSingle>().effect = effect;
		bullet.AddComponent<Collider>().radius = 0.2f;
		GameObject shell = Prefab("Shell", "Bullet");
		BulletArea area = shell.AddComponent<BulletArea>();
		area.effect = effect;
		area.range = 3;
		area.damage = 2;
		shell.AddComponent<Collider>().radius = 0.2f;
		// gun2 is made first because the other three turrets pass it as their upgrade. With no
		// upgrade of its own, Turret points gun2's upgrader back at gun2 itself.
		GameObject gun2 = Turret("TurretGun2", 30, bullet, null, 1000, tile, effect);
		// Turret sets a cooldown of 1 on every turret, so overrides like this one must come after
		// the call.
		gun2.GetComponent<TurretShooter>().fireCoolDown = 0.4f;
		GameObject gun = Turret("TurretGun", 10, bullet, gun2, 20, tile, effect);
		gun.GetComponent<TurretShooter>().lockVectical = true;
		GameObject mortar = Turret("TurretMortar", 15, shell, gun2, 20, tile, effect);
		mortar.GetComponent<TurretShooter>().isAnimControlled = true;
		mortar.GetComponent<TurretShooter>().fireCoolDown = 2;
		Animation clip = mortar.AddComponent<Animation>();
		clip.length = 1.5f;
		clip.eventTime = 0.75f;
		clip.eventFunction = "Shoot";
		GameObject freeze = Turret("TurretFreeze", 15, bullet, gun2, 20, tile, effect);
		freeze.GetComponent<TurretShooter>().fireCoolDown = 2;
		freeze.AddComponent<FreezeZone>();
		AlternatingSphere sphere = freeze.AddComponent<AlternatingSphere>();
		sphere.radiusMin = sphere.radius = 1;
		sphere.radiusMax = 6;
		sphere.speed = 5;
		// The sphere target is a child of the freeze turret, so Instantiate copies it along with
		// the turret, and its field remapping points the clone's target at the copied child.
		sphere.target = Make("Sphere", freeze);

		GameObject controller = Make("GameController", null);
		LevelController levelController = controller.AddComponent<LevelController>();
		controller.AddComponent<GameStats>();
		controller.AddComponent<Settings>();
		controller.AddComponent<AttackerTimer>();
		// The tag is needed because Camera.main finds the camera by it, and Program reads
		// Camera.main's position after every command.
		Make("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();

		// The path, from the spawner's node to the goal.
		GameObject path = Make("Path", null, 0, 0, "Path");
		// Rows are x and z. The loop makes Node0 to Node4 from the first five rows, and the sixth
		// row, (60, 0), becomes the Goal, all as children of Path in that order.
		float[,] nodes = { { 0, 0 }, { 20, 0 }, { 20, 20 }, { 40, 20 }, { 40, 0 }, { 60, 0 } };
		for (int i = 0; i < 5; i++) {
			GameObject node = Make("Node" + i, path, nodes[i, 0], nodes[i, 1]);
			if (i > 0) {
				node.AddComponent<PathTarget>().targetScore = 2;
			}
		}
		LevelTarget goal = Make("Goal", path, nodes[5, 0], nodes[5, 1]).AddComponent<LevelTarget>();
		goal.goalReachedEffect = effect;
		goal.levelCompleteEffect = effect;
		// The spawner stands at the origin, on Node0. Index 1 is Node1, at (20, 0), in Path's
		// child order.
		EnemySpawner spawner = Make("EnemySpawner", null, 0, 0, "EnemySpawner").AddComponent<EnemySpawner>();
		spawner.enemyPrefab = yellow;
		spawner.targetNodeIndex = 1;
		spawner.spawnFreq = 8;

		// Two levels; the first tile of each is so close to the path that passing ducks touch its turret.
		GameObject[] turrets = { gun, mortar, freeze };
		// The arguments are defenderScore, numberOfSpawns, camY, the plan as indexes into turrets,
		// and x, z pairs. Level0 plans gun, mortar, then freeze, and its first tile (39.2, 10)
		// lies 0.8 from the path's leg along x = 40.
		Level("Level0", 30, 2, 50, new[] { 0, 1, 2 }, turrets, tile, new float[] { 39.2f, 10, 25, 10, 35, 25, 10, 5 });
		// Level1 plans freeze then mortar, and its first tile (30, 19.2) lies 0.8 from the leg
		// along z = 20.
		Level("Level1", 40, 3, 60, new[] { 2, 1 }, turrets, tile, new float[] { 30, 19.2f, 15, -5, 15, 10, 50, 5 });

		// The UI; the dialog's panel comes first, so that bringing it to the front shows.
		GameObject canvas = Make("Canvas", null);
		UpgradeDialog dialog = canvas.AddComponent<UpgradeDialog>();
		dialog.modalPanelObject = Make("ModalPanel", canvas);
		dialog.modalPanelObject.AddComponent<BringToFront>();
		dialog.nameText = Make("Name", dialog.modalPanelObject).AddComponent<Text>();
		dialog.statsText = Make("Stats", dialog.modalPanelObject).AddComponent<Text>();
		dialog.upgradeText = Make("UpgradeText", dialog.modalPanelObject).AddComponent<Text>();
		dialog.hpButton = MakeButton("HpButton", dialog.modalPanelObject, null);
		dialog.speedButton = MakeButton("SpeedButton", dialog.modalPanelObject, null);
		dialog.shieldButton = MakeButton("ShieldButton", dialog.modalPanelObject, null);
		dialog.cancelButton = MakeButton("CancelButton", dialog.modalPanelObject, null);
		dialog.okButton = MakeButton("OkButton", dialog.modalPanelObject, null);
		dialog.cancel2Button = MakeButton("Cancel2Button", dialog.modalPanelObject, null);
		dialog.cancel3Button = MakeButton("Cancel3Button", dialog.modalPanelObject, null);
		// AddComponent returns the Text, so .gameObject leads back to the same object to attach
		// its updater.
		Make("Money", canvas).AddComponent<Text>().gameObject.AddComponent<AttackerScoreUpdater>();
		Make("Score", canvas).AddComponent<Text>().gameObject.AddComponent<ScoreUpdater>();
		Make("Hp", canvas).AddComponent<Text>().gameObject.AddComponent<HitPointsUpdater>();
		Slider clockSlider = MakeSlider("Clock", canvas, 3, 1);
		ClockSlider clock = clockSlider.gameObject.AddComponent<ClockSlider>();
		clock.slider = clockSlider;
		MakeButton("Pause", canvas, clock.OnPause);
		MakeButton("Resume", canvas, clock.OnUnPause);
		MakeButton("Restart", canvas, () => levelController.RestartLevel(true));

		// One spawn control per duck kind, with its upgrade tracks in Track's order.
		GameObject controls = Make("SpawnControls", canvas);
		SpawnControlActivator activator = controls.AddComponent<SpawnControlActivator>();
		// Yellow, Red and Black follow the order of the avatar images below. The Neutral track
		// Upgrades(yellow, yellow) holds two steps of the same duck, priced 0 and 20, while red
		// and black have one free step on every track.
		activator.spawnControls = new[] {
			SpawnControl("SpawnYellow", controls, Upgrades(yellow, yellow), Upgrades(yellow, hp1, hp2),
				Upgrades(yellow, speed1, speed2), Upgrades(yellow, shield1, shield2)),
			SpawnControl("SpawnRed", controls, Upgrades(red), Upgrades(red), Upgrades(red), Upgrades(red)),
			SpawnControl("SpawnBlack", controls, Upgrades(black), Upgrades(black), Upgrades(black), Upgrades(black))
		};
		GameObject avatar = Make("Avatar", controls);
		avatar.AddComponent<AvatarImageActivator>().images = new[] {
			Avatar("AvatarYellow", avatar), Avatar("AvatarRed", avatar), Avatar("AvatarBlack", avatar)
		};
		MakeSlider("SpawnSlider", controls, 2, 0).gameObject.AddComponent<SpawnSlider>();
		MakeButton("SpawnButton", controls, null).gameObject.AddComponent<SpawnButton>();
		MakeButton("UpgradeButton", controls, null).gameObject.AddComponent<UpgradeButton>();
		MakeButton("Next", controls, activator.ActivateNext);
	}

	/// <summary>
	/// Position is set after the parent, and the Transform stores it relative to the parent, so x
	/// and z are world coordinates and y is always 0. A parent that is null or destroyed leaves the
	/// object at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float z = 0, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent ? parent.transform : null;
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// Until Load has set prefabs, the parent is null and the object lands, active, at the scene
	/// root.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged") {
		return Make(name, prefabs, 0, 0, tag);
	}

	/// <summary>
	/// T lets the red duck take a SpawnDamageable with the same fields. Every duck gets the Enemy
	/// tag, which Program's screen dump searches for.
	/// </summary>
	static GameObject Duck<T>(string name, float hp, int value, float speed, GameObject effect) where T : Damageable, new() {
		GameObject duck = Prefab(name, "Enemy");
		T damageable = duck.AddComponent<T>();
		damageable.hp = hp;
		damageable.value = value;
		damageable.effect = effect;
		duck.AddComponent<PathMover>().speed = speed;
		duck.AddComponent<Slowable>();
		duck.AddComponent<Collider>();
		return duck;
	}

	static GameObject Shield(GameObject duck, int hp, float size) {
		GameObject shield = Make("Shield", duck);
		shield.transform.localScale = new Vector3(size, size, size);
		shield.AddComponent<ShieldCollider>().hp = hp;
		shield.AddComponent<Collider>().isTrigger = true;
		return duck;
	}

	/// <summary>
	/// Every turret gets range 7, cooldown 1, a Cannon child 1.5 up, a 0.6 trigger collider and a
	/// count-down of 30. A null upgrade makes the turret its own upgrade.
	/// </summary>
	static GameObject Turret(string name, int price, GameObject bullet, GameObject upgrade, int upgradePrice,
		GameObject tile, GameObject effect) {
		GameObject turret = Prefab(name, "Turret");
		turret.AddComponent<TurretStats>().price = price;
		TurretShooter shooter = turret.AddComponent<TurretShooter>();
		shooter.bulletPrefab = bullet;
		shooter.fireCoolDown = 1;
		shooter.range = 7;
		Make("Cannon", turret).transform.position = new Vector3(0, 1.5f, 0);
		TurretDestroyer destroyer = turret.AddComponent<TurretDestroyer>();
		destroyer.spawn = tile;
		destroyer.effect = effect;
		TurretUpgrader upgrader = turret.AddComponent<TurretUpgrader>();
		upgrader.spawn = upgrade ? upgrade : turret;
		upgrader.upgradePrice = upgradePrice;
		upgrader.upgradeCountDown = 30;
		upgrader.effect = effect;
		Collider collider = turret.AddComponent<Collider>();
		collider.radius = 0.6f;
		collider.isTrigger = true;
		return turret;
	}

	// tiles holds x and z of each tile.
	static void Level(string name, int defenderScore, int numberOfSpawns, float camY, int[] plan,
		GameObject[] turrets, GameObject tile, float[] tiles) {
		GameObject level = Make(name, null, 0, 0, "Level");
		LevelInitializer initializer = level.AddComponent<LevelInitializer>();
		initializer.defenderScore = defenderScore;
		initializer.numberOfSpawns = numberOfSpawns;
		initializer.camX = 30;
		initializer.camY = camY;
		initializer.camZ = 10;
		GameObject map = Make("TurretMap", level);
		TurretSpawner spawner = map.AddComponent<TurretSpawner>();
		spawner.enemyPrefabs = turrets;
		spawner.spawnPlan = plan;
		spawner.spawnFreq = 10;
		// Tiles are read two floats at a time, so eight floats make four tiles. With an odd
		// length, tiles[i + 1] runs past the end and throws.
		for (int i = 0; i < tiles.Length; i += 2) {
			Make("Tile", map, tiles[i], tiles[i + 1], "TurretSpot");
		}
	}

	static Button MakeButton(string name, GameObject parent, UnityAction onClick) {
		Button button = Make(name, parent).AddComponent<Button>();
		if (onClick != null) {
			button.onClick.AddListener(onClick);
		}
		return button;
	}

	static Slider MakeSlider(string name, GameObject parent, float maxValue, float value) {
		Slider slider = Make(name, parent).AddComponent<Slider>();
		slider.maxValue = maxValue;
		slider.value = value;
		return slider;
	}

	/// <summary>
	/// Step i costs 20 * i, so the first step of every track is free. Yellow's HP track costs 0, 20
	/// and 40 for yellow, hp1 and hp2.
	/// </summary>
	static UpgradeTrack Upgrades(params GameObject[] ducks) {
		var track = new UpgradeTrack { spawnees = new Upgrade[ducks.Length] };
		for (int i = 0; i < ducks.Length; i++) {
			track.spawnees[i] = new Upgrade { spawnee = ducks[i], price = 20 * i };
		}
		return track;
	}

	static GameObject SpawnControl(string name, GameObject parent, params UpgradeTrack[] tracks) {
		GameObject control = Make(name, parent);
		// tracks keep the argument order, and that order must follow Track, whose values index
		// this array.
		control.AddComponent<SpawnUpgradeController>().tracks = tracks;
		control.AddComponent<TimedSpawner>().maxSpawnFreq = 2;
		return control;
	}

	// A placeholder for the duck's image: a label with its kind.
	static GameObject Avatar(string name, GameObject parent) {
		GameObject image = Make(name, parent);
		image.AddComponent<Text>().text = name.Replace("Avatar", string.Empty);
		return image;
	}
}
