/*
 * Base for stored items: keeps the id in memory and the description in PlayerPrefs under id plus
 * "description".
 */
using UnityEngine;

public class Item
{
	private string id;
	
	public string Description {
		get {
			return PlayerPrefs.GetString (id + "description");
		}
		set {
			PlayerPrefs.SetString (id + "description", value);
		}
	}
	
	public string Id {
		get {
			return id;
		}
		
		set {
			id = value;
		}
	}
	
}
