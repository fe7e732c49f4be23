/*
 * Runs a level's setup once, on the first Update after it is enabled or reset. The setup moves the
 * main camera, grants defender score, sets hit points to 4 and spawns the starting turrets.
 */
using UnityEngine;

public class LevelInitializer : MonoBehaviour {

	public int defenderScore;
	public int numberOfSpawns;

	public float camX;
	public float camY = 50;
	public float camZ;

	private bool isInitialized = false;
	private TurretSpawner ts;

	// Use this for initialization
	private void Start () {
		ts = GetComponentInChildren<TurretSpawner>();
	}

	// Update is called once per frame
	private void Update () {
		if (isInitialized)
		{
			return;
		}
		isInitialized = true;

		Camera.main.transform.position = new Vector3(camX, camY, camZ);
		// Score is added to rather than replaced, so it builds up across levels and restarts.
		GameStats.DefenderScore += defenderScore;
		GameStats.DefenderHitPoints = 4;

		// Spawn initial turrets
		for (int i = 0; i < numberOfSpawns; i++)
		{
			ts.Spawn();
		}
	}

	private void OnDisable()
	{
		// Disabling clears the flag, so setup runs again on reactivation.
		ReInitialize();
	}

	public void ReInitialize()
	{
		isInitialized = false;
	}
}
