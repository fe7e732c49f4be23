/*
 * Finds every object tagged Level, orders them by name, and keeps exactly one active, resuming at
 * the index saved in PlayerPrefs. StartNextLevel activates the level at levelIndex, resets it, and
 * then advances the index with wrap-around. Afterwards levelIndex points at the level to play
 * next, and OnLevelFinished saves that index before starting it.
 */
using UnityEngine;
using System;

public class LevelController : MonoBehaviour {

	public int levelIndex;
	private GameObject[] levels;

	// Use this for initialization
	private void Start () {
		if (PlayerPrefs.HasKey("LastLevel"))
		{
			levelIndex = PlayerPrefs.GetInt("LastLevel");
		}

		levels = GameObject.FindGameObjectsWithTag("Level");
		// Sorting gives each index a stable meaning in name order.
		Array.Sort(levels, CompareObNames);
		StartNextLevel();
	}

	int CompareObNames(GameObject x, GameObject y)
	{
		// Shorter names first, so a numeric suffix sorts as a number: "Level2" before "Level10".
		if (x.name.Length != y.name.Length)
		{
			return x.name.Length.CompareTo(y.name.Length);
		}
		return x.name.CompareTo(y.name);
	}

	public virtual void OnLevelFinished()
	{
		PlayerPrefs.SetInt("LastLevel", levelIndex);
		StartNextLevel();
	}

	/// <summary>
	/// Clears every enemy, optionally removes turrets, and flags the active level to rerun its
	/// setup on its next Update.
	/// </summary>
	public void RestartLevel(bool clearTurrets = false)
	{
		var dyingEnemies = GameObject.FindGameObjectsWithTag("Enemy");

		foreach (var enm in dyingEnemies)
		{
			Destroy(enm);
		}
		
		if (clearTurrets)
		{
			var turrets = GameObject.FindGameObjectsWithTag("Turret");
			foreach (var trt in turrets)
			{
				var td = trt.GetComponent<TurretDestroyer>();
				if (td != null)
				{
					td.DestroyTurret(false);
				}
				else
				{
					Debug.LogError(trt.name + " has no DestroyTurret");
				}
			}
		}
		
		foreach (var lvl in levels)
		{
			if (lvl.activeSelf)
			{
				// Expects every level object to carry a LevelInitializer.
				lvl.GetComponent<LevelInitializer>().ReInitialize();
			}
		}
	}

	public void StartNextLevel()
	{
		foreach (var lvl in levels)
		{
			lvl.SetActive(false);
		}

		levels[levelIndex].SetActive(true);
		RestartLevel();

		// Example with three levels: starting index 2 leaves levelIndex at 0.
		levelIndex++;
		if (levelIndex >= levels.Length)
		{
			levelIndex = 0;
		}
	}
}
