using UnityEngine;

/*
 * Duck images - display current avatar 
 */
public class AvatarImageActivator : MonoBehaviour {

    // UI Images (Childs)
	public GameObject[] images;
    
    // Current state
    private SpawnControlActivator spawnControlActivator;


	// Use this for initialization
	void Start () {
        // Needs a SpawnControlActivator on a parent object.
        spawnControlActivator = this.GetComponentInParent<SpawnControlActivator>();

		// Listen for state changes
		spawnControlActivator.SpawnChanged += (sender, e) => {
            Debug.Log("AvatarImageActivator -  SpawnChanged");
            SetActiveImage();
        };

        // Set State
        SetActiveImage();
	}

    void SetActiveImage() {

        //loop through and make current image active
        for (int i=0; i< images.Length;i++) {
            // Exactly the image whose index matches the active spawn is shown; the images array is
            // expected to line up with spawnControls.
            images[i].SetActive(i==spawnControlActivator.GetActiveIndex());
        }
    }
}
