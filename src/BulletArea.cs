using UnityEngine;

public class BulletArea : MonoBehaviour {
	
	public float speed = 15.0f;
	public float damage = 1.0f;
	public GameObject target;
	public float range = 0;
	public GameObject effect;

	/// <summary>
	/// When we are targetting we save our target position
	/// because homing missiles will not be nice to load
	/// and there is no need to be exact with movement.
	/// </summary>
	private bool isTargetSet = false;
	private Vector3 targetPos;

	private void Update () {
		if (!isTargetSet && target == null)
		{
			Debug.LogWarning("BulletArea - no target");
			Destroy(gameObject);
			return;
		}

		if (!isTargetSet)
		{
			targetPos = target.transform.position;
			isTargetSet = true;
		}

		
		Vector3 dir = targetPos - transform.position;
		float travelDist = speed * Time.deltaTime;
		// If the remaining distance fits in this frame's step, it detonates instead of
		// overshooting.
		if (dir.magnitude <= travelDist)
		{
			if (effect)
			{
				Instantiate(effect, transform.position, transform.rotation);
			}
			// Destroy is deferred to the end of the frame, so transform.position below is still
			// valid.
			Destroy(gameObject);
			// Range 0 only reaches colliders touching the impact point.
			BulletSingle.DoRangedHit(transform.position, range, "Enemy", damage);
			return;
		}
		
		transform.Translate(dir.normalized * travelDist, Space.World);
	}
}
