/*
 * When killed, this Damageable also creates spawnee where it died. If spawnee is an EnemySpawner,
 * its spawns head to the same node this object was moving toward.
 */
using UnityEngine;

public class SpawnDamageable : Damageable {

	public GameObject spawnee;

	public override void TakeDamage(float damage)
	{
		// An object already dead is skipped, so spawnee is never created twice.
		if (isDestroyed)
		{
			return;
		}
		base.TakeDamage(damage);
		if (hp <= 0)
		{
			GameObject obj = Instantiate(spawnee, transform.position, transform.rotation);
			EnemySpawner spawner = obj.GetComponent<EnemySpawner>();
			PathMover mover = GetComponent<PathMover>();
			if (spawner && mover)
			{
				spawner.targetNodeIndex = mover.GetNodeIndex();
			}
		}
		
	}
}
