using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/*
 * Manual spawn duk button. 
 * 
 * Also detect long held down, because we need long click functionality for menu dialog to upgrade the duck.
 * 
 */
public class SpawnButton : MonoBehaviour, IPointerDownHandler {

    private SpawnControlActivator spawnControlActivator;
    private Button button;
    private float pointerDownDuration; // Eslaped time when button is released
    /// <summary>
    /// Compared against scaled time, since the duration is accumulated from Time.deltaTime.
    /// </summary>
    public float longPressDuration = 0.5f; // Buttton must be presses longer then this, lower value = more likely to go to menu action


	// Use this for initialization
	void Start () {
        spawnControlActivator = this.GetComponentInParent<SpawnControlActivator>();
        button = this.GetComponent<Button>();

        // The default action when we click on thid button
        button.onClick.AddListener(() => {

            // Multiplying by timeScale keeps the threshold measured in real seconds when game
            // speed changes.
            if (pointerDownDuration>longPressDuration*Time.timeScale) {
                return; // User long pressed the button, avoid to trigger normal action
            }

            // Requires an object tagged EnemySpawner with an EnemySpawner component.
            EnemySpawner enemySpawner = GameObject.FindGameObjectWithTag("EnemySpawner").GetComponent<EnemySpawner>();
            enemySpawner.Spawn(spawnControlActivator.GetUpgradeController().GetCurrentSpawn());
        });
    }

    /// <summary>
    /// Keeps counting even when no button is held, but the count is reset on every press, so at
    /// click time it equals the length of the press.
    /// </summary>
    void Update() {
        // Keep adding time while button is held down
        pointerDownDuration += Time.deltaTime;
    }

    /// <summary>
    /// Called when the button is held down
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        pointerDownDuration = 0.0f;
    }

}
