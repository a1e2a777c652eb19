/*
 * Consumable shop item whose price, currency type, owned count and unit are stored in PlayerPrefs
 * under its id; the currency enum is saved as its integer value. Defaults are written only on
 * first run, and a missing count reads as 0.
 */
using UnityEngine;

public class NormalItem : Item
{
	public NormalItem (string _id, string _des, float _price, MoneyTypeEnum _type, int _unit)
	{
		Id = _id;
		if (PersistValues.flag == 1) {
			return;
		}
		
		Description = _des;
		Price = _price;
		MoneyType = _type;
		Unit = _unit;
	}
	
	public float Price {
		get {
			return PlayerPrefs.GetFloat (Id + "price");
		}
		
		set {
			PlayerPrefs.SetFloat (Id + "price", value);
		}
	}
	
	public MoneyTypeEnum MoneyType {
		get {
			return (MoneyTypeEnum)PlayerPrefs.GetInt (Id + "moneytype");
		}
		
		set {
			PlayerPrefs.SetInt (Id + "moneytype", (int)value);
		}
	}
	
	public int Count {
		get {
			return PlayerPrefs.GetInt (Id + "count", 0);
		}
		
		set {
			PlayerPrefs.SetInt (Id + "count", value);
		}
	}
	
	public int Unit {
		get {
			return PlayerPrefs.GetInt (Id + "unit");
		}
		
		set {
			PlayerPrefs.SetInt (Id + "unit", value);
		}
	}	
}
