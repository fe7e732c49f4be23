/*
 * Each Bullet-tagged object entering the trigger costs one hp and is destroyed; at zero hp the
 * shield destroys itself.
 */
using UnityEngine;

public class ShieldCollider : MonoBehaviour {

    public int hp = 1;

    void OnTriggerEnter(Collider other) {
        if (other.tag.Equals("Bullet")) {
            hp--;

            if (hp <= 0) {
                Destroy(this.gameObject); // Protection shield expired
            }

            Destroy(other.gameObject); // Bullet
        }
    }
}
