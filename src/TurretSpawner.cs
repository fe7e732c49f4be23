using UnityEngine;

/*
* Spawns random turrets into tile spots on the turret map.
*/
public class TurretSpawner : MonoBehaviour {

    public GameObject[] enemyPrefabs;
    public float spawnFreq = 5f;
    public int[] spawnPlan;
    private int planIndex = 0;
    /// <summary>
    /// Starting at 0.1 means the first purchase happens almost immediately.
    /// </summary>
    private float spawnCoolDown = 0.1f;

    void Update() {
        spawnCoolDown -= Time.deltaTime;
        if (spawnCoolDown <= 0) {
            // Each later attempt waits a random 0.1 to spawnFreq seconds.
            spawnCoolDown = Random.Range(0.1f, spawnFreq);
            Spawn();
        }
    }

    // Ah, not the best implementation, but combines the two steps
    public void Spawn() {
        // The spot is found before any purchase, so no money is spent when the map is full.
        GameObject spot = GetRandomTurretSpot();
        if (!spot) {
            return; // No space on turret map
        }

        GameObject prefab = PurchaseTurret();

        if (prefab) {
            Spawn(prefab, spot);
        }
    }

	private GameObject GetRandomTurretSpot() {
		Transform t = null;
		// The search begins at a random child and wraps around, so every child is checked once and
		// the spot chosen varies. With no children, the loop does not run and null is returned.
		int start = Random.Range(0,transform.childCount);
        for (int i=0; i<transform.childCount;i++) {
            t = transform.GetChild((start+i)%transform.childCount);
            if (t.tag.Equals("TurretSpot")) {
				return t.gameObject;
            }
        }

        return null;
    }

    /// <summary>
    /// The spot is the tile being replaced; the turret is parented to this map instead.
    /// </summary>
    public void Spawn(GameObject prefab, GameObject spot) {
        if (transform.childCount == 0) { // No valid spots on map
            return;
        }

        // New turret in instantiated on the tile position
        GameObject turret = Instantiate(prefab, spot.transform.position, spot.transform.rotation);

        // Grouped on turret map
        turret.transform.parent = gameObject.transform;

        // Replace with new spawn
        GameObject.Destroy(spot);

        // tile is now empty, can be reused as turret spot
        spot.tag = "Untagged";
    }

    // First we follow the plan
    GameObject PurchaseTurret() {
        // Once every entry in spawnPlan has been bought, purchases become random.
        if (planIndex >= spawnPlan.Length) {
            return PurchaseRandomTurret(); // Plan consumed
        }

        // spawnPlan holds indexes into enemyPrefabs. The plan only advances when the purchase
        // succeeds, so an unaffordable entry blocks the plan until it can be paid for.
        GameObject turret = PurchaseTurret(enemyPrefabs[spawnPlan[planIndex]]);
        if(turret) {
            planIndex++;
        }
        return turret;
    }

    // Buy the given turret, if it can be afforded
    GameObject PurchaseTurret(GameObject turret)
    {
        TurretStats stats = turret.GetComponent<TurretStats>();
        
        if (stats == null)
        {
            Debug.LogError("Turret " + turret.name + " is missing TurretStats");
            return null;
        }

        // Can't afford
        if (stats.price > GameStats.DefenderScore) {
            return null;
        }

        // Detuct the money from your balance
        GameStats.DefenderScore -= stats.price;

        return turret;
    }

    // Random turret select
    GameObject PurchaseRandomTurret() {
        
        // Makes up to five random picks, so a cheaper turret can still be bought when the first
        // pick is too expensive.
        for(int i = 0; i < 5; i++) {
            GameObject turret = PurchaseTurret(enemyPrefabs[Random.Range(0, enemyPrefabs.Length)]);
            if (turret != null) {
                return turret;
            }
        }

        return null;
    }
}
