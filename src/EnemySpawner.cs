/*
 * Spawns enemies at this object's position, either on its own at random intervals or on request by
 * paying their value out of the attacker score. Every spawn starts its path at targetNodeIndex.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	public GameObject enemyPrefab;

	public int targetNodeIndex;

	public float spawnFreq = 5;
	private float spawnCoolDown;

	// Update is called once per frame
	void Update () 
	{
		spawnCoolDown -= Time.deltaTime;
		if (spawnCoolDown <= 0)
		{
			// A random delay between 0.1 and spawnFreq seconds keeps automatic spawns irregular.
			spawnCoolDown = Random.Range(0.1f, spawnFreq);
			DoSpawn(enemyPrefab);
		}	
	}

	void DoSpawn(GameObject prefab)
	{
		GameObject enemyGo = Instantiate(prefab, transform.position, transform.rotation);
		var pathMover = enemyGo.GetComponent<PathMover>();
		// Expects the prefab to carry a PathMover.
		pathMover.SetNodeIndex(targetNodeIndex);
	}

    public void Spawn(GameObject prefab)
    {
        // A duck that costs more than the current attacker score is not spawned, and nothing is
        // charged.
        if (prefab.GetComponent<Damageable>().value > GameStats.AttackerScore)
        {
            return;
        }
        GameStats.AttackerScore -= prefab.GetComponent<Damageable>().value;
        DoSpawn(prefab);
    }
}
