using UnityEngine;

/// <summary>
/// Removes its own object delay seconds after Start.
/// </summary>
public class DelayedDestroyer : MonoBehaviour {

	public float delay = 1.0f;
	// Use this for initialization
	void Start () 
	{
		Destroy(this.gameObject, delay);
	}
}
