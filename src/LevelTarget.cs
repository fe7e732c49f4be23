/*
 * When an object reaches this target, the base class adds the score, the defender loses one hit
 * point, effects spawn and the object is destroyed; the level ends at zero hit points.
 */
using UnityEngine;

public class LevelTarget : PathTarget {

    public GameObject goalReachedEffect;
    public GameObject levelCompleteEffect;

    public override void OnNodeReached(GameObject go) {
        base.OnNodeReached(go);

        GameStats.DefenderHitPoints--;

        // The check uses <=, so every arrival after the hit points reach zero calls
        // OnLevelFinished again.
        if (GameStats.DefenderHitPoints<=0) {
            Instantiate(levelCompleteEffect, transform.position, transform.rotation);
            GameObject.Find("GameController").GetComponent<LevelController>().OnLevelFinished();
        }

        if (goalReachedEffect) {
            Instantiate(goalReachedEffect, transform.position, transform.rotation);
        }

        // remove spawnable, i.e. the duck
        GameObject.Destroy(go);
    }
		
}
