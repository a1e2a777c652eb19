/*
 * Mission record whose name, description, completion flag and progress values are all read from
 * and written to PlayerPrefs under its id plus a suffix. Only the id is held in memory, and the
 * constructor writes its defaults only on first run.
 */
using System;
using UnityEngine;

public class Mission
{
	private string id;

	public Mission (string _id, string _name, string _description, int _progress)
	{
		id = _id;
		if (PersistValues.flag == 1) {
			return;
		}
		
		Name = _name;
		Description = _description;
		Progress = _progress;
	}
	
	public string Description {
		get {
			return PlayerPrefs.GetString (id + "description");
		}
		set {
			PlayerPrefs.SetString (id + "description", value);
		}
	}
	
	public string Name {
		get {
			return PlayerPrefs.GetString (id + "name");
		}
		set {
			PlayerPrefs.SetString (id + "name", value);
		}
	}
	
	/// <summary>
	/// Only the first assignment of 1 raises the multiplier; setting a complete mission again
	/// changes nothing.
	/// </summary>
	public int Complete {
		get {
			return PlayerPrefs.GetInt (id + "complete");
		}
		set {
			if (value == 1 && Complete != 1) {
				PersistValues.ScoreMultiplier++;
			}
			PlayerPrefs.SetInt (id + "complete", value);
		}
	}
	
	public int Progress {
		get {
			// A stored progress of -1, which is also the default when the key is absent, marks a
			// mission with no numeric target.
			return PlayerPrefs.GetInt (id + "progress", -1);
		}
		set {
			PlayerPrefs.SetInt (id + "progress", value);
		}
	}
	
	public int CurrentProgress {
		get {
			return PlayerPrefs.GetInt (id + "curProgress", 0);
		}
		set {
			PlayerPrefs.SetInt (id + "curProgress", value);
		}
	}
}
