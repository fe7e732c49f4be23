using UnityEngine;

/*
 * Upgrades turret after a random delay, if the defender can afford it
 */
public class TurretUpgrader : MonoBehaviour {

    public GameObject spawn; //prefab
    public GameObject effect; //particle

    public float upgradeCountDown = 180f;
	public int upgradePrice = 100;
    private float upgradeTimer;
	// Use this for initialization
	void Start () {
        // The first delay is random between a tenth of upgradeCountDown and the whole of it; with
        // the default of 180, that is 18 to 180 seconds.
        upgradeTimer = Random.Range(upgradeCountDown/10,upgradeCountDown);
	}
	
	// Update is called once per frame
	void Update () {
        upgradeTimer -= Time.deltaTime;
        if (upgradeTimer <= 0) {
            // The timer is re-armed before the attempt, so an unaffordable upgrade is simply
            // retried after a new random delay.
            upgradeTimer = Random.Range(upgradeCountDown / 10, upgradeCountDown);
            DoUpgrade();
        }
	}

	void DoUpgrade() {

		// Not enough $$$
		if (GameStats.DefenderScore < upgradePrice) {
			// When the defender cannot afford it, nothing is spent and the turret stays.
			return;
		}

		// Particle effect
		if (effect) {
            Instantiate(effect, transform.position, transform.rotation);
        }

        // new upgraded prefab
        GameObject newTurret = Instantiate(spawn, transform.position, transform.rotation);
        // The upgraded turret keeps the old one's parent, so it stays grouped on the turret map.
        newTurret.transform.parent = transform.parent;

        // subtract upgrade price from player
        GameStats.DefenderScore -= upgradePrice;

        // destroy the old turret
        GameObject.Destroy(gameObject);

    }
}
