/*
 * Drives one modal upgrade panel, reached through a cached static lookup, with three layouts:
 * Choice shows hp, speed, shield and cancel, Confirm shows ok and cancel2, and Info shows only
 * cancel3. Each layout shows the panel, replaces its buttons' listeners with the given callback
 * followed by ClosePanel, and sets upgradeText. SetStats fills statsText and nameText and is
 * called before a layout. ClosePanel hides the panel and all seven buttons, so each layout starts
 * blank.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events; 

public class UpgradeDialog : MonoBehaviour {

    public Button cancelButton;
    public Button hpButton;
    public Button speedButton;
    public Button shieldButton;
    public Button cancel2Button;
    public Button okButton;
    public Button cancel3Button;
    public Text statsText;
    public Text upgradeText;
    public Text nameText;
    public GameObject modalPanelObject;

    /// <summary>
    /// Unity's overloaded bool test treats a destroyed dialog as missing, so Instance then searches
    /// the scene again.
    /// </summary>
    private static UpgradeDialog modalPanel;

    // Use this for initialization
    void Start () {
        // Hides everything at startup, so no button shows until a layout opens the panel.
        ClosePanel();
    }

    //Singleton
    public static UpgradeDialog Instance () {
		if(!modalPanel) {
			modalPanel = FindObjectOfType(typeof (UpgradeDialog)) as UpgradeDialog;
			
			// If FindObjectOfType finds none, an error is logged and null is returned.
			if(!modalPanel)
				Debug.LogError ("There needs to be one active UpgradeDialog script on a GameObject in your scene.");
		}
		
		return modalPanel;
	}

    // Upgrade purchase type
    public void SetStats(DuckStats duckStats) {

        // For example, hp 3, value 20 and speed 1.5 give the lines "HP: 3", "Price: 20" and "Speed
        // : 1.5"; a protection field adds a fourth line.
        string stats = "HP: "+duckStats.hp+"\n"+"Price: "+duckStats.value+"\nSpeed : " +duckStats.speed;

        if (duckStats.hasProtectionField) {
            statsText.text = stats + "\nProtection field, HP: " + duckStats.protectionFieldHp + ", Size: " + duckStats.protectionFieldSize;
        } else {
            statsText.text = stats;
        }

        nameText.text = duckStats.name;
    }

	// Call open panel for a normal menu
	public void Choice (UnityAction cancelEvent, UnityAction hpEvent, UnityAction speedEvent,UnityAction shieldEvent, int price) {

		// Show it
		modalPanelObject.SetActive(true);

		// Add our callbacks
		hpButton.gameObject.SetActive(true);
		// Clearing first stops callbacks piling up when the dialog is reopened; UnityEvent removes
		// only listeners added in code, not persistent ones.
		hpButton.onClick.RemoveAllListeners();
		hpButton.onClick.AddListener(hpEvent);
		// ClosePanel is added after the action, so the chosen action runs before the panel hides.
		hpButton.onClick.AddListener (ClosePanel);

		speedButton.gameObject.SetActive(true);
		speedButton.onClick.RemoveAllListeners();
		speedButton.onClick.AddListener(speedEvent);
		speedButton.onClick.AddListener (ClosePanel);

		shieldButton.gameObject.SetActive(true);
		shieldButton.onClick.RemoveAllListeners();
		shieldButton.onClick.AddListener(shieldEvent);
		shieldButton.onClick.AddListener (ClosePanel);

		cancelButton.gameObject.SetActive (true);
		cancelButton.onClick.RemoveAllListeners ();
		cancelButton.onClick.AddListener (cancelEvent);
		cancelButton.onClick.AddListener (ClosePanel);

		upgradeText.text = "Upgrade for $" + price + " ?";
    }

	// Call open panel for a single option menu (no choice, confirmation only)
	public void Confirm(UnityAction cancelEvent, UnityAction confirmEvent, int price, Track track) {

		// Show it
		modalPanelObject.SetActive(true);

		// Add our callbacks       
		okButton.gameObject.SetActive(true);
		okButton.onClick.RemoveAllListeners();
		okButton.onClick.AddListener(confirmEvent);
		okButton.onClick.AddListener(ClosePanel);

		cancel2Button.gameObject.SetActive(true);
		cancel2Button.onClick.RemoveAllListeners();
		cancel2Button.onClick.AddListener(cancelEvent);
		cancel2Button.onClick.AddListener(ClosePanel);

		// The Track enum name goes into the prompt, such as "Upgrade HP for $50 ?".
		upgradeText.text = "Upgrade " + track.ToString() + " for $" + price + " ?";
	}
     
	// Call open panel for information menu
    public void Info (UnityAction cancelEvent) {
        
		// Show it
        modalPanelObject.SetActive(true);
        
		// No action, just close it
		cancel3Button.gameObject.SetActive(true);
        cancel3Button.onClick.RemoveAllListeners();
        cancel3Button.onClick.AddListener(cancelEvent);
		cancel3Button.onClick.AddListener (ClosePanel);

		// no text
		upgradeText.text = string.Empty;
    }


    //e.g. Hide alls
    public void ClosePanel() {
        modalPanelObject.SetActive(false);

        hpButton.gameObject.SetActive(false);
        speedButton.gameObject.SetActive(false);
        shieldButton.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);
        
		okButton.gameObject.SetActive(false);
        cancel2Button.gameObject.SetActive(false);
        cancel3Button.gameObject.SetActive(false);
    }

}
