/*
 * After each DoSlow call, halves the PathMover speed for one second and then restores the speed
 * recorded at Start. Repeated calls restart the one-second timer instead of stacking.
 */
using UnityEngine;

public class Slowable : MonoBehaviour {

	private float slowCountDown = 1.0f;
	private PathMover mover;
	private float normalSpeed;
	private float slowTimer = 0;
	private bool isSlowed = false;
	
	private void Start () 
	{
		mover = GetComponent<PathMover>();
		normalSpeed = mover.speed;
	}

	private void Update () 
	{
		if (!isSlowed)
		{
			return;
		}

		slowTimer -= Time.deltaTime;
		if (slowTimer < 0)
		{
			isSlowed = false;
			mover.speed = normalSpeed;
		}
	}

	public void DoSlow()
	{
		if (!mover)
		{
			Debug.LogWarning("DoSlow on GameObject that has no PathMover: " + this.name);
			return;
		}
		slowTimer = slowCountDown;
		isSlowed = true;
		// Halves the speed recorded at Start, not the current speed, so repeated slows never
		// compound.
		mover.speed = normalSpeed / 2.0f;
	}
}
