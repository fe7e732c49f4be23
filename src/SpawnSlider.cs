using UnityEngine;
using UnityEngine.UI;

/*
 * Sets the player spawn time by the slider UI value
 */
public class SpawnSlider : MonoBehaviour {

    // Reference to spawn control units class
    private SpawnControlActivator spawnControlActivator;

    // UI slider
    private Slider slider;

	// Use this for initialization
	void Start () {
		// The listener is added before slider is assigned, so an event raised in between would hit
		// a null slider.
		this.spawnControlActivator = this.GetComponentInParent<SpawnControlActivator>();

		//Listen for changes, use default slider value for current spawn unit.
		spawnControlActivator.SpawnChanged += (sender, e) => {
			Debug.Log("SpawnSlider -  SpawnChanged");
			// When the spawn changes, the slider jumps to that spawn's stored value, so each spawn
			// keeps its own setting.
			slider.value = spawnControlActivator.GetActiveSpawn().GetComponent<TimedSpawner>().spawnValue;
		};

		this.slider = this.GetComponent<Slider>();
	}
	
	// Update is called once per frame
	void Update () {
        // Update the current spawn time value from slider
        spawnControlActivator.GetActiveSpawn().GetComponent<TimedSpawner>().spawnValue = slider.value;
	}
}
