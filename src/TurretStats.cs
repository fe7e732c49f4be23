using UnityEngine;

/*
 * Holds stats for the turret.
 */
public class TurretStats : MonoBehaviour {

    /// <summary>
    /// The price is charged to the defender when buying and paid to the attacker when the turret is
    /// destroyed.
    /// </summary>
    public int price = 10;
}
