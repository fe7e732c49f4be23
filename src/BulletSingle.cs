/*
 * Moves a projectile straight at a live target each frame and, when it arrives, damages the target
 * through its Damageable. The static helpers let other projectiles damage either one object or
 * every collider with a given tag inside a sphere.
 */
using UnityEngine;

public class BulletSingle : MonoBehaviour {

	public float speed = 15.0f;
	public float damage = 1.0f;
	public GameObject target;
	public GameObject effect;

	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// If the target is destroyed mid-flight, the bullet is removed without dealing a hit.
		if (target == null)
		{
			Destroy(gameObject);
			return;
		}

		Vector3 dir = target.transform.position - transform.position;
		float travelDist = speed * Time.deltaTime;
		// Arrival counts when this frame's step would reach or pass the target, so the bullet
		// never overshoots.
		if (dir.magnitude <= travelDist)
		{
			if (effect)
			{
				Instantiate(effect, transform.position, transform.rotation);
			}
			Destroy(gameObject);
			// Destroy is deferred to the end of the frame, so the hit still runs after it.
			DoBulletHit(target, damage);
			return;
		}
		transform.LookAt(target.transform.position);
		transform.Translate(dir.normalized * travelDist, Space.World);
	}

	public static void DoRangedHit(Vector3 pos, float range, string tag, float damage)
	{
		Collider[] colliders = Physics.OverlapSphere(pos, range);

		foreach (var col in colliders)
		{
			// Only colliders whose tag matches exactly are damaged; every other collider in the
			// sphere is ignored.
			if (col.tag.Equals(tag))
			{
				DoBulletHit(col.gameObject, damage);
			}
		}
	}

	public static void DoBulletHit(GameObject enemy, float damage)
	{
		if (enemy == null)
		{
			return;
		}

		Damageable damageable = enemy.GetComponent<Damageable>();
		if (damageable == null)
		{
			return;
		}

		damageable.TakeDamage(damage);
	}
}
