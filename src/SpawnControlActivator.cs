/*
 * Keeps the selected index into spawnControls and raises SpawnChanged on every selection,
 * including the first one in Start, so listeners can resync. ActivateNext cycles through the
 * controls and wraps past the end to zero.
 */
using System;
using UnityEngine;

/*
 * Basic toggle for spawns
 */
public class SpawnControlActivator : MonoBehaviour {

	public GameObject[] spawnControls; 
	private int active = 0;

	public event EventHandler SpawnChanged;

	// Use this for initialization
	void Start () {
		this.SetActive (active);
	}

     // Basic vertical loop, cycle through...
	public void ActivateNext () {
		
		active++;

		// With three controls, index 2 advances to 3 and wraps to 0.
		if (active >= spawnControls.Length) {
			active = 0;
		}

		this.SetActive (active);
		
	}

	public void SetActive(int a) {
		active = a;

		if (SpawnChanged != null) {
			SpawnChanged (this, EventArgs.Empty);
		}
	}

	public int GetActiveIndex() {
		return active;
	}

	public GameObject GetActiveSpawn() {
		return spawnControls[active];
	}

	public SpawnUpgradeController GetUpgradeController() {
		return GetActiveSpawn ().GetComponent<SpawnUpgradeController>();
	}

}
