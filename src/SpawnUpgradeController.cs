using System;
using UnityEngine;
using UnityEngine.Events; 
using UnityEngine.UI;

[Serializable]
public class Upgrade {
    public GameObject spawnee;
    public int price;
}

[Serializable]
public class UpgradeTrack {
    public Upgrade[] spawnees;
}

/*
 * Handles spawn upgrades and corresponding dialogues.
 */
public class SpawnUpgradeController : MonoBehaviour {

    //Upgrade options
    public UpgradeTrack[] tracks;

    // Flags - users can only pick this once per game, so store flags using PlayerPrefs
    private int currentSpawn = 0;
    /// <summary>
    /// The Track value is cast to int to index into tracks, so the array order must match the enum.
    /// </summary>
    private Track track;
    
    // Use this for initialization
    void Start() {
        // The name key only marks that data was stored; the values themselves live under the name
        // plus a suffix.
        if (PlayerPrefs.HasKey(gameObject.name)) {
            currentSpawn = PlayerPrefs.GetInt(gameObject.name + "CurrentSpawn");
            track = (Track)PlayerPrefs.GetInt(gameObject.name + "Track");
        }
    }

    public bool CanSelectTrack() {
        // A track can only be chosen while on Neutral at the first stage.
        return track == Track.Neutral && currentSpawn==0;
    }

    public void SelectTrack(Track t) {
        track = t;
    }

    public bool CanUpgrade() {

        //Already maxed out
        if (currentSpawn >= GetCurrentSpawnees().Length-1) {
            return false;
        }
 
        return GameStats.AttackerScore >= GetCurrentSpawnees()[currentSpawn+1].price;
    }

    // Okay, perform upgrade
    public void DoUpdgrade() {
        //Upgrade by selecting next one in the array
        currentSpawn++;

        // Deduct from player
        GameStats.AttackerScore -= GetCurrentSpawnees()[currentSpawn].price;

        // Saved after every upgrade, so the track and stage carry over to later games.
        PlayerPrefs.SetString(gameObject.name, "Stored");
        PlayerPrefs.SetInt(gameObject.name + "CurrentSpawn", currentSpawn);
        PlayerPrefs.SetInt(gameObject.name + "Track", (int)track);
    }

    public GameObject GetCurrentSpawn() {
        return GetCurrentSpawnees()[currentSpawn].spawnee;
    }

    public Upgrade[] GetCurrentSpawnees() {
        return tracks[(int)track].spawnees;
    }

    // Visual attraction for the player
    public void ShowUpgradeDialog () {

		//What we show in modal menu
        if (!CanUpgrade()) {
            // Can't upgrade, maybe you have everything?
            UpgradeDialog.Instance().SetStats(new DuckStats(GetCurrentSpawn()));
            UpgradeDialog.Instance().Info(CancelAction);
        } else if (CanSelectTrack()) {

            // Always true here, since the first branch already handled the case where no upgrade
            // is possible.
            if (CanUpgrade()) {

                // Spawn options
                UpgradeDialog.Instance().SetStats(new DuckStats(GetCurrentSpawn()));
                UpgradeDialog.Instance().Choice(
                    CancelAction,
                    HpAction,
                    SpeedAction,
                    ShieldAction,
                    GetCurrentSpawnees()[currentSpawn + 1].price
                );
            }

        } else if (CanUpgrade()) {

			// No choice left, just upgrade
            UpgradeDialog.Instance().SetStats(new DuckStats(GetCurrentSpawn()));
            // Confirm is only reached once a track has been chosen, so there are no track buttons.
            UpgradeDialog.Instance().Confirm(CancelAction, DoUpdgrade, GetCurrentSpawnees()[currentSpawn+1].price, track);

        }

    }

	// Don't do a thing - do not show, ignore, miss me i can't be all along for all you...
    private void CancelAction() {
        Debug.Log("Upgrade cancelled");
    }

    // We have track, perform the upgrade!
    private void DoAction(Track track) {

        // The track is set even when the upgrade is then unaffordable, which ends track selection.
        SelectTrack(track);
        if (CanUpgrade()) {
            DoUpdgrade();
        }
    }

    private void HpAction() {
        DoAction(Track.HP);
    }

    private void SpeedAction() {
        DoAction(Track.Speed);
    }

    private void ShieldAction() {
        DoAction(Track.Shield);
    }
}
