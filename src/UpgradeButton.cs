using UnityEngine;
using UnityEngine.UI;

/*
 * Upgrade button opens menu (upgrade/no upgrade).
 */
public class UpgradeButton : MonoBehaviour {

    // State
    private SpawnControlActivator spawnControlActivator;

    // Ui reference to button
    private Button button;


    void Start() {

        // Reference to current spawn state
        spawnControlActivator = this.GetComponentInParent<SpawnControlActivator>();

        // Reference UI
        button = this.GetComponent<Button>();

        // Called when user click on the button
        button.onClick.AddListener(() => {
            // Looked up at click time, so the button always acts on whichever spawn is currently
            // active.
            SpawnUpgradeController spawnUpgradeController = spawnControlActivator.GetUpgradeController();
            spawnUpgradeController.ShowUpgradeDialog();
        });

    }

    void Update() {

    }
}
