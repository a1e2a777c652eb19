/*
 * Purchasable currency pack whose amount and price are stored in PlayerPrefs under its id, both
 * defaulting to 0; the constructor writes them only on first run.
 */
using UnityEngine;

public class MoneyItem : Item
{	
	
	public int Count {
		get {
			return PlayerPrefs.GetInt (Id + "count", 0);
		}
		
		set {
			PlayerPrefs.SetInt (Id + "count", value);
		}
	}
	
	public float Price {
		get {
			return PlayerPrefs.GetFloat (Id + "price", 0);
		}
		
		set {
			PlayerPrefs.SetFloat (Id + "price", value);
		}
	}
	
	public MoneyItem (string _id, int _count, float _price)
	{			
		Id = _id;
		if (PersistValues.flag == 1) {
			return;
		}
		
		this.Count = _count;
		this.Price = _price;
	}
}
