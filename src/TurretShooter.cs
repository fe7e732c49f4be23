using UnityEngine;

/*
 * Fires at the nearest enemy within range, this is a stateless target finder/shooter.
 */
public class TurretShooter : MonoBehaviour {

    public float range = 10f;
    public float fireCoolDown = 0.5f;
    private float fireCoolDownLeft = 0.0f;
    public GameObject bulletPrefab;
    public bool lockVectical = false;
    public bool isAnimControlled;
    public Transform cannonTransform;
    public Transform bulletSpawnTransform;
    private GameObject nearestEnemy;
    private Animation anim;
    

    // Use this for initialization
    void Start() {


        if (!cannonTransform) {
            cannonTransform = transform.Find("Cannon"); // just in case not assigned, assumes from prefab
        }

        if (!bulletSpawnTransform) {
            bulletSpawnTransform = cannonTransform; // default start of bullets
        }

        anim = GetComponent<Animation>();
        if (!anim) {
            isAnimControlled = false; // Override if no animations found
        }
    }

    // Update is called once per frame
    void Update() {
        FindNearestEnemy();
        AimAtNearestEnemy();
        ShootNearestEnemy();
    }

    /// <summary>
    /// Distances here are plain, not squared, so they compare directly against range.
    /// </summary>
    void FindNearestEnemy() {
        // mark all enemies in map
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // Cleared each frame, so a target that died or left range is dropped.
        nearestEnemy = null;

        // huge number to start with, so any object gets closer to this
        float nearestDistance = Mathf.Infinity;

        // run through all the enemies
        foreach (GameObject currentEnemy in enemies) {
            // For example, with range 10, an enemy at distance 12 is skipped and one at distance 8
            // can be picked.
            float distance = Vector3.Distance(currentEnemy.transform.position, transform.position);
            // if the enemy is too far away, we can forget it, and look at the next one
            if (distance > range) {
                continue;
            }

            // is this enemy nearer to the turret than previous enemies?
            if (nearestEnemy == null || distance < nearestDistance) {
                nearestEnemy = currentEnemy;
                nearestDistance = distance;
            }

            // idea : if enemies have a priority(HP, Shield, at the end of the way, etc,..), 
            // this would be the place to look
        }
    }

    /// <summary>
    /// Only the cannon rotates, not the turret root.
    /// </summary>
    void AimAtNearestEnemy() {
        if (nearestEnemy == null) {
            return;
        }
        
        // difference between duck position and turret position
        Vector3 pointDelta = nearestEnemy.transform.position - transform.position;

        // quaternion from point to look at
        Quaternion rotation = Quaternion.LookRotation(pointDelta);

        // lock horizontal, to aim the turret only horizontally(x,z plane)
        if (lockVectical) {
            // Keeping only the yaw stops the cannon from tilting up or down toward the target.
            cannonTransform.rotation = Quaternion.Euler(0, rotation.eulerAngles.y, 0);
        } else {
            cannonTransform.rotation = rotation;
        }
    }

    /// <summary>
    /// The cooldown only counts down while there is a target, so a new target does not get a shot
    /// the instant it appears.
    /// </summary>
    void ShootNearestEnemy() {
        if (nearestEnemy == null) {
            return;
        }
        
        // With fireCoolDown 0.5, there is at most one shot every half second.
        fireCoolDownLeft -= Time.deltaTime;
        if (fireCoolDownLeft <= 0) {
            fireCoolDownLeft = fireCoolDown;
            if (isAnimControlled) {

                // Restarting a clip that is still playing would cut it short before its Shoot
                // event fires.
                if (!anim.isPlaying) {
                    anim.Play(); // Will call Shoot method from animation event on approprite frame
                }

            } else {
                Shoot();
            }
        }
    }

	/// <summary>
	/// Public so an animation event can call it; it re-checks the target, because the target may be
	/// gone by that frame.
	/// </summary>
	public void Shoot() {
		if (nearestEnemy == null) {
			return;
		}

		if (bulletSpawnTransform == null) {
			return;

		}
		// Spawn the bullet, could change to recycle them
		GameObject bullet = Instantiate(bulletPrefab, bulletSpawnTransform.position, bulletSpawnTransform.rotation);

		BulletSingle singleBullet = bullet.GetComponent<BulletSingle>();
		if (singleBullet) {
			// The bullet gets the target chosen this frame; which component it has decides whether
			// it hits one enemy or an area.
			singleBullet.target = nearestEnemy;
		}

		BulletArea areaBullet = bullet.GetComponent<BulletArea>();
		if (areaBullet) {
			areaBullet.target = nearestEnemy;
		}

	}

}
