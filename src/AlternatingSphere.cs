using UnityEngine;

/* 
 * Alternate the sphere scale, to make it appear to expand/contract.
 * 
 */
public class AlternatingSphere : MonoBehaviour {

    public float speed = 1f;
    public float radius;
    public float radiusMin;
    public float radiusMax;
    public GameObject target;

	// Update is called once per frame
	void Update () {
        // Radius grows at speed units per second and wraps from radiusMax back to radiusMin, so it
        // pulses in one direction only.
        radius += Time.deltaTime * speed;
        if (radius >radiusMax) {
            radius = radiusMin;
        }

        // A negative speed would shrink the radius, and this wraps it back up to radiusMax
        // instead.
        if(radius<radiusMin) {
            radius = radiusMax;
        }
        
        // Scale is a diameter, so it is twice the radius; radius 2 gives scale 4.
        target.transform.localScale = new Vector3(radius*2, radius*2, radius*2);
	
	}
    
}
