using UnityEngine;
using UnityEngine.UI;

public class AttackerScoreUpdater : MonoBehaviour {

    private Text scoreText;

    void Start(){
        scoreText = GetComponent<Text>();
    }

	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so the text always matches the current value.
		scoreText.text = "$: "+GameStats.AttackerScore;
	}
}
