using UnityEngine;

public class Settings : MonoBehaviour {

	public int sleepTimeout = 180;
	
	private void Start () 
	{
		// -1 keeps the screen from ever dimming or sleeping.
		Screen.sleepTimeout = -1;
	}
}
