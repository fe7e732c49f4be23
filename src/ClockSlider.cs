/*
 * Copies the slider value into Time.timeScale every frame to set game speed, except while
 * IPausable has it paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockSlider : MonoBehaviour, IPausable {

	public Slider slider;

	private bool isPaused = false;

	private void Update () {
		if (isPaused)
		{
			return;
		}

		Time.timeScale = slider.value;
	}

	public void OnUnPause()
	{
		isPaused = false;
	}

	public void OnPause()
	{
		isPaused = true;
	}
}
