using UnityEngine;

public class TimedSpawner : MonoBehaviour {

	public float maxSpawnFreq = 0.5f;
	private SpawnUpgradeController spawnUpgradeController;

	public float spawnValue;
	private float spawnCoolDown;
	
	// Use this for initialization
	void Start () {
		spawnUpgradeController = GetComponent<SpawnUpgradeController>();
	}
	
	// Update is called once per frame
	void Update () {

		if (spawnValue == 0)
		{
			return;
		}

		// 0.5 / 2 gives 0.25 s between spawns. spawnValue 0 disables spawning and avoids dividing
		// by zero.
		float spawnInterval = maxSpawnFreq / spawnValue;

		spawnCoolDown += Time.deltaTime;
		if (spawnCoolDown > spawnInterval)
		{
			// Overshoot is dropped. Spawn may still be refused when attacker points are too low.
			spawnCoolDown = 0;
			var enemySpawner = GameObject.FindGameObjectWithTag("EnemySpawner").GetComponent<EnemySpawner>();
			enemySpawner.Spawn(spawnUpgradeController.GetCurrentSpawn());
		}
	}
}
