using UnityEngine;

public class Damageable : MonoBehaviour {
	public float hp = 1;
	public int value = 1;
	public GameObject effect;
	protected bool isDestroyed = false;

	/// <summary>
	/// Each destroy adds value to DefenderScore; effect must be assigned.
	/// </summary>
	public virtual void TakeDamage(float damage)
	{
		// A second hit before the deferred Destroy would pay and explode again.
		if (isDestroyed)
		{
			return;
		}
		hp -= damage;
		if (hp <= 0)
		{
			isDestroyed = true;
			// Explode!
			Instantiate(effect, transform.position, transform.rotation);
			Destroy(this.gameObject);
			GameStats.DefenderScore += value;
		}
	}
}
