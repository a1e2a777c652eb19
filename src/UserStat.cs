/*
 * Static wrappers that store player statistics as integers in PlayerPrefs, each returning 0 when
 * its key has never been written.
 */
using UnityEngine;

public class UserStat {

	public static int GameTime {
		get {
			return PlayerPrefs.GetInt("userGameTime",0);
		}
		set {
			PlayerPrefs.SetInt("userGameTime",value);
		}
	}
	
	/// <summary>
	/// Total setters overwrite the stored value; callers accumulate with +=.
	/// </summary>
	public static int TotalScore {
		get {
			return PlayerPrefs.GetInt("userMaxScore",0);
		}
		set {
			PlayerPrefs.SetInt("userMaxScore",value);
		}
	}
	
	public static int TotalDistance {
		get {
			return PlayerPrefs.GetInt("userMaxDistance",0);
		}
		set {
			PlayerPrefs.SetInt("userMaxDistance",value);
		}
	}
	
	public static int TotalCoin {
		get {
			return PlayerPrefs.GetInt("userMaxCoin",0);
		}
		set {
			PlayerPrefs.SetInt("userMaxCoin",value);
		}
	}
	
	
	/// <summary>
	/// Per-run setters only write when the new value beats the stored one, so assigning every run's
	/// result keeps the best run and a lower value is ignored.
	/// </summary>
	public static int MaxDistancePerRun {
		get {
			return PlayerPrefs.GetInt("userMaxDistancePerRun",0);
		}
		set {
			if (MaxDistancePerRun < value) {
				PlayerPrefs.SetInt("userMaxDistancePerRun",value);
			}
		}
	}
	
	public static int MaxCoinPerRun {
		get {
			return PlayerPrefs.GetInt("userMaxCoinPerRun",0);
		}
		set {
			if (MaxCoinPerRun < value) {
				PlayerPrefs.SetInt("userMaxCoinPerRun",value);
			}
		}
	}
	
	public static int MaxScorePerRun {
		get {
			return PlayerPrefs.GetInt("userMaxScorePerRun",0);
		}
		set {
			if (MaxScorePerRun < value) {
				PlayerPrefs.SetInt("userMaxScorePerRun",value);
			}
		}
	}
}
