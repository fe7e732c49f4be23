using UnityEngine;

public class Damageable : MonoBehaviour {
	public float hp = 1;
	public int value = 1;
	public GameObject effect;

	/// <summary>
	/// Each destroy adds value to DefenderScore; effect must be assigned.
	/// </summary>
	public virtual void TakeDamage(float damage)
	{
		hp -= damage;
		if (hp <= 0)
		{
			// Explode!
			Instantiate(effect, transform.position, transform.rotation);
			Destroy(this.gameObject);
			GameStats.DefenderScore += value;
		}
	}
}
