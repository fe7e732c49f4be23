using UnityEngine;
using UnityEngine.UI;

public class ScoreUpdater : MonoBehaviour {

    private Text scoreText;

    void Start(){
        scoreText = GetComponent<Text>();
    }

	// Update is called once per frame
	void Update () {
		// Rewritten every frame from the defender's money.
		scoreText.text = "Score: "+GameStats.DefenderScore;
	}
}
