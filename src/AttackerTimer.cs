using UnityEngine;
using System;

public class AttackerTimer : MonoBehaviour {

	public float timerCountDown = 5;
	private float timer = 0;


	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;

		// The timer starts at 0, so the first frame grants points for time since the stored stamp,
		// including time spent closed.
		if (timer <= 0)
		{
			timer = timerCountDown;

			// Check if the key exists
			if (PlayerPrefs.HasKey("AttackerTimer"))
			{
				// Do time transaction
				AddRetentionBonus(PlayerPrefs.GetString("AttackerTimer"));
			}
			
			PlayerPrefs.SetString("AttackerTimer", DateTime.Now.ToString());
		}
	}

	void AddRetentionBonus(string time)
	{
		DateTime oldTime = DateTime.Parse(time);
		var diff = DateTime.Now - oldTime;

		// The cast is clamped to int. A negative gap still yields 1 point below.
		int idleSeconds = (int)Math.Min(diff.TotalSeconds, int.MaxValue);

		// Grant points every default 5 seconds.
		int retentionPoints = Mathf.Min(Mathf.Max(1, idleSeconds / 5), 1000);

		GameStats.AttackerScore += retentionPoints;
	}
}
