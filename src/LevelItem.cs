/*
 * Upgradeable shop item whose level lives in PlayerPrefs under its id plus "level", with shared
 * per-level price and factor tables held as statics. The level type is kept only in memory and is
 * set by every constructor call; the description and starting level are written only on first run.
 */
using UnityEngine;

public class LevelItem : Item
{
	
	public static int[] levelCost = {800, 1600, 4800, 14400, 25, 0};
	public static MoneyTypeEnum[] levelCostType = {MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.diamond, MoneyTypeEnum.diamond};
	public static float[] coinFactor = {1.4f, 2f, 3f, 4f, 5f, 6f};
	public static float[] magnetFactor = {1.4f, 2f, 3f, 4f, 5f, 6f};
	public static float[] invincibleFactor = {1.4f, 2f, 3f, 4f, 5f, 6f};
	public static float[] accelerationFactor = {1.4f, 2f, 3f, 4f, 5f, 6f};
	public static float[] delayTime = {0f, 1f, 2f, 3f, 4f, 6f, 0f};
	public static int[] delayCost = {250, 500, 1500, 4500, 18, 0};
	public static MoneyTypeEnum[] delayPriceType = {MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.gold, MoneyTypeEnum.diamond, MoneyTypeEnum.diamond};

	private LevelTypeEnum levelType;

	public LevelTypeEnum LevelType {
		get {
			return levelType;
		}		
	}
	
	public int Level {
		get {
			return PlayerPrefs.GetInt (Id + "level");
		}
		
		set {
			PlayerPrefs.SetInt (Id + "level", value);
		}
	}
	
	/// <summary>
	/// Uses the stored level as an index into delayTime, so level 3 yields 3f; a stored level
	/// outside the table throws.
	/// </summary>
	public float DelayValue {
		get {			
			return  delayTime[Level];
		}
	}	
	
	public LevelItem (string _id, string _description, int _level, LevelTypeEnum _type)
	{
		Id = _id;
		levelType = _type;
		if (PersistValues.flag == 1) {
			return;
		}
		
		this.Description = _description;
		this.Level = _level;
	}
}
