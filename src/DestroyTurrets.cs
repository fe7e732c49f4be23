/*
 * On start, finds every collider tagged Turret within range of this object and asks its
 * TurretDestroyer to destroy it.
 */
using UnityEngine;

public class DestroyTurrets : MonoBehaviour 
{

	public float range;

	// Sets all tagged turrets in range to dead
	void Start () 
	{
		DestroyTurretsInRange (transform.position, range);
	}

	public static void DestroyTurretsInRange(Vector3 pos, float range)
	{
		Collider[] colliders = Physics.OverlapSphere(pos, range);

		foreach (var col in colliders)
		{
			if (col.tag.Equals("Turret"))
			{
				TurretDestroyer td = col.GetComponent<TurretDestroyer>();
				// Tagged turrets without a TurretDestroyer are skipped silently.
				if (td)
				{
					td.DestroyTurret(true);
				}
			}
		}
	}
}
