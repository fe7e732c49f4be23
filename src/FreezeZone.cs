using UnityEngine;

/// <summary>
/// Slows every Slowable within range of this object, once every freezeCountDown seconds.
/// </summary>
public class FreezeZone : MonoBehaviour {

    public float range = 5f;
    public float freezeCountDown = 0.5f;
    private float timer = 0;
    AlternatingSphere alternator;

    // Use this for initialization
    void Start() {
        alternator = GetComponent<AlternatingSphere>();
    }

    // Update is called once per frame
    void Update () {

		//Get the range from the Alternating graphical sphere
		if (alternator) {
			// When an AlternatingSphere is present, its current radius overrides the range set in
			// the inspector, so the freeze follows the pulse.
			range = alternator.radius;
		}

        // The timer starts at zero, so the first freeze happens on the first frame.
        timer -= Time.deltaTime;
        if (timer < 0) {
            timer = freezeCountDown;

            DoFreeze(transform.position, range);
        }
        
	}

    /// <summary>
    /// Static, so any caller can apply a freeze at any point without owning a FreezeZone.
    /// </summary>
    public static void DoFreeze(Vector3 pos, float range) {

        // Every collider in scene(physics layer) colliding with range
        Collider[] colliders = Physics.OverlapSphere(pos, range);

        foreach (Collider collider in colliders) {
           
            // Colliders without a Slowable are skipped.
            Slowable slowable = collider.GetComponent<Slowable>();
            if (slowable)
            {
                slowable.DoSlow();
            }
        }

    }


}
