/*
 * Builds a plain display record of a duck prefab's stats by reading its name, its Damageable, its
 * PathMover and any child ShieldCollider. Any stat whose component is missing keeps its default of
 * zero or false.
 */
using UnityEngine;

public class DuckStats {
	public string name;
	public float hp;
	public float value;
	public float speed;
	public bool hasProtectionField;
	public int protectionFieldHp;
	public float protectionFieldSize;
	
	public DuckStats(GameObject go)
	{
		GetName(go.name);
		GetBaseStats(go);
		GetMovementStats(go);
		GetShieldStats(go);
	}

	void GetName(string n)
	{
		// Removes known markers wherever they appear and appends " Duck", so
		// "EnemyFast_Upg1_Shield" becomes "Fast Duck".
		name = n.Replace("Enemy", string.Empty)
			.Replace("_Upg0", string.Empty)
			.Replace("_Upg1", string.Empty)
			.Replace("_Upg2", string.Empty)
			.Replace("_Shield", string.Empty)
			.Replace("_HP", string.Empty)
			.Replace("_Speed", string.Empty) + " Duck";
	}

	void GetBaseStats(GameObject go)
	{
		Damageable dmg = go.GetComponent<Damageable>();
		if (dmg != null)
		{
			hp = dmg.hp;
			value = dmg.value;
		}
	}

	void GetMovementStats(GameObject go)
	{
		PathMover pm = go.GetComponent<PathMover>();
		if (pm != null)
		{
			speed = pm.speed;
		}
	}

	void GetShieldStats(GameObject go)
	{
		// The shield is searched for in children, so a field on a child object is found.
		ShieldCollider shield = go.GetComponentInChildren<ShieldCollider>();
		hasProtectionField = shield != null;
		if (hasProtectionField)
		{
			protectionFieldHp = shield.hp;
			// Field size is taken from the shield's local x scale alone.
			protectionFieldSize = shield.transform.localScale.x;
		}
	}
}
