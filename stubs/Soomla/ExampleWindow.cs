// Stand-in for the store SDK's example window: a billing SDK is not rebuilt here, so it only shows
// that the window was opened.
using UnityEngine;

namespace Soomla.Store.Example {
	public class ExampleWindow {

		public static void OpenWindow() {
			new GameObject("ExampleWindow");
			Debug.Log("Store example window opened");
		}
	}
}
