using UnityEngine;

/*
 * Destroys turret on trigger
 */
public class TurretDestroyer : MonoBehaviour {

    public GameObject spawn; //prefab
    public GameObject effect; // particle
    private bool isDestroyed = false;

    /// <summary>
    /// Only contact with an Enemy destroys the turret; any other contact is just logged.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.tag.Equals("Enemy")) {
            DestroyTurret();
        } else {
            Debug.Log("Collision between " + name +" and " + other.name);
        }
    }
    
    /// <summary>
    /// Pass false to remove the turret without paying the attacker its price.
    /// </summary>
    public void DestroyTurret(bool increaseAttackerScore=true) {

        // Guards against a second trigger in the same frame, before Destroy has taken effect,
        // which would pay out twice and spawn a second tile.
        if (isDestroyed) {
            Debug.LogWarning("Turret already destroyed " + this.name);
            return;
        }

        isDestroyed = true;

        if (increaseAttackerScore) {
            // The attacker earns the turret's purchase price, so every turret needs a TurretStats.
            GameStats.AttackerScore += gameObject.GetComponent<TurretStats>().price;
        }

        if (effect) {
            Instantiate(effect, transform.position, transform.rotation);
        }

        // tile under the turret
        GameObject newTile = Instantiate(spawn, transform.position, transform.rotation);
        // The new tile is parented to the same map as the turret, so the spawner can find it again
        // among its children.
        newTile.transform.parent = transform.parent;

        // the tile now shows up as a spot, and can be reused for new turrets
        // destroy the turret
        GameObject.Destroy(gameObject);

    }
}
