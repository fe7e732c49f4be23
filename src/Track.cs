/// <summary>
/// Upgrade tracks of a duck. The value indexes SpawnUpgradeController.tracks, and Neutral, the
/// track of a duck never upgraded, must stay 0.
/// </summary>
public enum Track {
	Neutral,
	HP,
	Speed,
	Shield
}
