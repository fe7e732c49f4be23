using UnityEngine;
using UnityEngine.UI;

public class HitPointsUpdater : MonoBehaviour {

	private Text hpText;
    void Start(){
        hpText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update () {
		// Rewritten every frame; it can show zero or below.
		hpText.text = "Hp: "+GameStats.DefenderHitPoints;
	}
}
