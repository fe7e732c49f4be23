using UnityEngine;

public class Settings : MonoBehaviour {

	public int sleepTimeout = -1;
	
	private void Start () 
	{
		// -1, the default, keeps the screen from ever dimming or sleeping.
		Screen.sleepTimeout = sleepTimeout;
	}
}
