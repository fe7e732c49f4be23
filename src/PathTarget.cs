using UnityEngine;

/* A Target is a game object that can be destroyed by the enemy, while traversing a CatmullRomPath. */

public class PathTarget : MonoBehaviour {

    public int targetScore = 10;

	/// <summary>
	/// Each call credits the attacker once, so a unit reporting the same node twice scores twice.
	/// </summary>
	public virtual void OnNodeReached(GameObject go) {
		GameStats.AttackerScore += targetScore;
	}
}
