using UnityEngine;

public class GameStats : MonoBehaviour 
{
	/// <summary>
	/// Defender values are static and last only for this run.
	/// </summary>
	private static int defenderScore = 0;
	private static int defenderHitPoints = 4;

	/// <summary>
	/// Gets or sets the value of the attacker score.
	/// This counter increases over time and can be decreased by spawning ducks.
	/// </summary>
	public static int AttackerScore
	{
		get
		{
			// Attacker points persist in PlayerPrefs and start at 10 on first read.
			if (!PlayerPrefs.HasKey("AttackerScore"))
			{
				PlayerPrefs.SetInt("AttackerScore", 10);
			}
			return PlayerPrefs.GetInt("AttackerScore");
		}
		set
		{
			PlayerPrefs.SetInt("AttackerScore", value);
		}
	}

	/// <summary>
	/// Gets or sets the defender hp.
	/// </summary>
	public static int DefenderHitPoints
	{
		// LevelInitializer resets this to 4 on each level setup.
		get
		{
			return defenderHitPoints;
		}
		set
		{
			defenderHitPoints = value;
		}
	}

	/// <summary>
	/// Gets or sets the defender score - this increases when defenders defend, 
	/// is a currency used to buy more defenders.
	/// </summary>
	public static int DefenderScore
	{
		get
		{
			return defenderScore;
		}
		set
		{
			defenderScore = value;
		}
	}
}
