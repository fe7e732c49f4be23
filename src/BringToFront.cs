/*
 * Each time this object is enabled, it moves last among its siblings, so UI draws it on top.
 */
using UnityEngine;

public class BringToFront : MonoBehaviour {

	void OnEnable()
	{
		this.transform.SetAsLastSibling();
	}
}
