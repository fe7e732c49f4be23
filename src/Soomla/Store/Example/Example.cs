using UnityEngine;

namespace Soomla.Store.Example {
	/// <summary>
	/// This class is the main entry point of the example's scene.
	/// </summary>
	public class Example : MonoBehaviour {

		// Use this for initialization
		void Start () {
			// Opens the example window as soon as the scene starts.
			ExampleWindow.OpenWindow();
		}
	}
}
