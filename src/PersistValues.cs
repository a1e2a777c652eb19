/*
 * Builds every item and mission record at startup and holds them in statics for the rest of the
 * game, along with currency, character and progress values kept directly in PlayerPrefs. Awake
 * reads the init flag first. Each constructor then skips writing its defaults when the flag is 1,
 * so defaults reach PlayerPrefs only on first run and later runs keep saved values. Currency
 * changes go through addGold and addDiamond, which notify updateMoneyDelegate. The statics stay
 * null until Awake runs, so reading LifeNum or any item before then throws.
 */
using UnityEngine;
using System;

public class PersistValues : MonoBehaviour
{
	
	/// <summary>
	/// Loaded from "is_data_init": 0 on first run and 1 on later runs; every item and mission
	/// constructor checks it.
	/// </summary>
	public static int flag;
	
	
	public static NormalItem item20001;
	
	
	public static NormalItem item20002;
	
	
	public static NormalItem item20004;
	
	
	public static NormalItem item20005;
	
	public static NormalItem item20009;
	
	
	public static LevelItem item20010;
	
	
	public static LevelItem item20011;
	
	
	public static LevelItem item20012;
	
	
	public static LevelItem item20013;
	
	public static LevelItem item20033;
	
	public static LevelItem item20034;
	
	public static LevelItem item20035;
	
	public static RoleItem item20014;
	
	
	public static RoleItem item20015;
	
	
	public static RoleItem item20016;
	
	
	public static RoleItem item20017;
	
	
	public static RoleItem item20018;
	
	public static RoleItem item20036;
	
	public static RoleItem item20037;
	
	public static RoleItem item20038;
	
	public static RoleItem item20039;
	
	public static MoneyItem item20019;
	
	public static MoneyItem item20020;
	
	public static MoneyItem item20021;
	
	public static MoneyItem item20022;
	
	public static MoneyItem item20023;
	
	public static MoneyItem item20024;
	
	public static MoneyItem item20025;
	
	public static MoneyItem item20026;
	
	public static MoneyItem item20031;
	
	
	public static MoneyItem item20032;
	
	
	public static Mission mission10001;
	
	
	public static Mission mission10002;
	
	
	public static Mission mission10003;
	
	
	public static Mission mission10013;
	
	
	public static Mission mission10014;
	
	
	public static Mission mission10015;
	
	
	public static Mission mission10022;
	
	
	public static Mission mission10023;
	
	
	public static Mission mission10025;
	
	
	public static Mission mission10027;
	
	
	public static Mission mission10028;
	
	
	public static Mission mission10029;
	
	
	public static Mission mission10030;
	
	
	public static Mission mission10031;
	
	
	public static Mission mission10032;
	
	
	public static Mission mission10033;
	
	
	public static Mission mission10034;
	
	/// <summary>
	/// When set, it is called after every gold or diamond change so that displayed balances can be
	/// refreshed.
	/// </summary>
	public static UpdateMoneyDelegate updateMoneyDelegate;
	
	void Awake ()
	{
		// Must be read before any constructor below, because each one tests flag to decide whether
		// to write its defaults.
		flag = PlayerPrefs.GetInt ("is_data_init", 0);
		// Constructor arguments are first-run defaults only; on later runs the values already in
		// PlayerPrefs win, so changing a number here does not change existing saves.
		item20001 = new NormalItem ("20001", "More Lifes", 1500, MoneyTypeEnum.gold, 1);
		item20002 = new NormalItem ("20002", "Double Coins", 1500.0f, MoneyTypeEnum.gold, 1);
		item20004 = new NormalItem ("20004", "Protect yourself", 2500.0f, MoneyTypeEnum.gold, 1);
		item20005 = new NormalItem ("20005", "Acceleration", 5000.0f, MoneyTypeEnum.gold, 1);
		item20009 = new NormalItem ("20009", "Take a chance", 1000.0f, MoneyTypeEnum.gold, 1);
		item20010 = new LevelItem ("20010", "Probability Coin", 0, LevelTypeEnum.normal);
		item20011 = new LevelItem ("20011", "Probability Magnet", 0, LevelTypeEnum.normal);
		item20012 = new LevelItem ("20012", "Probability Invisible", 0, LevelTypeEnum.normal);
		item20013 = new LevelItem ("20013", "Probability Boost", 0, LevelTypeEnum.normal);
		item20033 = new LevelItem ("20033", "Magnet Time", 0, LevelTypeEnum.delay);
		item20034 = new LevelItem ("20034", "Invisible Time", 0, LevelTypeEnum.delay);
		item20035 = new LevelItem ("20035", "Acceleration Time", 0, LevelTypeEnum.delay);
		item20014 = new RoleItem ("20014", "Prince of Persia", MoneyTypeEnum.gold, 0, 1);
		item20015 = new RoleItem ("20015", "Persian Princess", MoneyTypeEnum.gold, 20000, 0);
		item20016 = new RoleItem ("20016", "Doll Zombie", MoneyTypeEnum.fragment_20031, 30, 0);
		item20017 = new RoleItem ("20017", "Naughty Zombie", MoneyTypeEnum.fragment_20032, 30, 0);
		item20018 = new RoleItem ("20018", "Football Man", MoneyTypeEnum.gold, 7000, 0);
		item20036 = new RoleItem ("20036", "Cute Zombie", MoneyTypeEnum.gold, 40000, 0);
		item20037 = new RoleItem ("20037", "Brutal Zombie", MoneyTypeEnum.gold, 80000, 0);
		item20038 = new RoleItem ("20038", "Persian Zombie", MoneyTypeEnum.diamond, 200, 0);
		item20039 = new RoleItem ("20039", "Persia Zombie", MoneyTypeEnum.diamond, 250, 0);
		item20019 = new MoneyItem ("20019", 4000, 0.99f);
		item20020 = new MoneyItem ("20020", 22000, 4.99f);
		item20021 = new MoneyItem ("20021", 101000, 19.99f);
		item20022 = new MoneyItem ("20022", 181000, 29.99f);
		item20023 = new MoneyItem ("20023", 10, 0.99f);
		item20024 = new MoneyItem ("20024", 60, 4.99f);
		item20025 = new MoneyItem ("20025", 310, 19.99f);
		item20026 = new MoneyItem ("20026", 600, 29.99f);
		item20031 = new MoneyItem ("20031", 0, 0f);
		item20032 = new MoneyItem ("20032", 0, 0f);
		// A progress of -1 means the mission row shows no progress bar.
		mission10001 = new Mission ("10001", "Nice Runner", "Ran 260 meters", -1);
		mission10002 = new Mission ("10002", "Sprinter Champion", "Ran 1000 meters", -1);
		mission10003 = new Mission ("10003", "Miser Run", "Ran 10000 meters", -1);
		mission10013 = new Mission ("10013", "Richer", "Collected 200 coins", -1);
		mission10014 = new Mission ("10014", "Collector", "Collected 1000 coins", -1);
		mission10015 = new Mission ("10015", "Treasure Hunter", "Collected 10000 coins", -1);
		mission10022 = new Mission ("10022", "Adventure", "Scored 10, 000 points", -1);
		mission10023 = new Mission ("10023", "Sportsman", "Scored 100, 000 points", -1);
		mission10025 = new Mission ("10025", "God", "Scored 10, 000, 000 points", -1);
		mission10027 = new Mission ("10027", "Rookie", "Upgrade a skill to level to 1", 1);
		mission10028 = new Mission ("10028", "Intermediate", "Upgrade a skill to level to 5", 5);
		mission10029 = new Mission ("10029", "All-Star", "Upgrade all skill to level to 5", 4);
		mission10030 = new Mission ("10030", "Doctor", "Unlock a character", 1);
		mission10031 = new Mission ("10031", "Zombie", "Unlock three characters", 3);
		mission10032 = new Mission ("10032", "Ridding the world", "Unlock six characters", 4);
		mission10033 = new Mission ("10033", "Angle", "Use Alive Power", -1);
		mission10034 = new Mission ("10034", "Good", "Use Boost Power", -1);
		// The init key is set only after all records are built, so the whole first-run pass sees
		// flag 0.
		if (flag == 0) {
			PlayerPrefs.SetInt ("is_data_init", 1);
			ScoreMultiplier = 1;
		}
	}
	
	/// <summary>
	/// Reads the stored balance, adds num and writes the result back; a negative num spends, so a
	/// balance of 500 with num -200 leaves 300.
	/// </summary>
	public static void addGold (int num)
	{
		PlayerPrefs.SetInt ("item_gold", getGold () + num);
		if (updateMoneyDelegate != null) {
			updateMoneyDelegate ();
		}
	}
	
	public static void addDiamond (int num)
	{
		PlayerPrefs.SetInt ("item_diamond", getDiamond () + num);
		if (updateMoneyDelegate != null) {
			updateMoneyDelegate ();
		}
	}

	static public int getGold ()
	{
		return PlayerPrefs.GetInt ("item_gold", 0);
	}
	
	static public int getDiamond ()
	{
		return PlayerPrefs.GetInt ("item_diamond", 0);
	}

	static public int CurrentCharacter {
		get {
			return PlayerPrefs.GetInt ("current_character", 0);
		}
		set {
			PlayerPrefs.SetInt ("current_character", value);
		}
	}

	static public int TeachComplete {
		get {
			return PlayerPrefs.GetInt ("teach_complete", 0);
		}
		set {
			PlayerPrefs.SetInt ("teach_complete", value);
		}
	}

	#region functions
	
	/// <summary>
	/// The life count is the owned count of item20001, so it needs Awake to have run first.
	/// </summary>
	public static int LifeNum {
		get {
			return item20001.Count;
		}
		set {
			item20001.Count = value;
		}
	}
	
	public static int DeadCount {
		get {
			return PlayerPrefs.GetInt ("DeadCount", 0);
		}
		set {
			PlayerPrefs.SetInt ("DeadCount", value);	
		}
	}
	
	/// <summary>
	/// Defaults to 1 when unset; each mission's first completion raises it by one, so two completed
	/// missions give 3.
	/// </summary>
	public static int ScoreMultiplier {
		get {
			return PlayerPrefs.GetInt ("score_multiplier", 1);
		}
		set {
			PlayerPrefs.SetInt ("score_multiplier", value);
		}
	}
	
	/// <summary>
	/// Compares only the day of the year with the saved one, so any date with the same day number,
	/// in any year, counts as today.
	/// </summary>
	public static bool isRunDataSubmitToday ()
	{
		if (PlayerPrefs.HasKey ("submit_run_data_day")) {
			int nowDay = DateTime.Now.DayOfYear;
			int day = PlayerPrefs.GetInt ("submit_run_data_day");
			if (nowDay == day) {
				return true;
			}

		}
		return false;
	}
	
	/// <summary>
	/// Stores today's day of the year; isRunDataSubmitToday then returns true until the day number
	/// changes.
	/// </summary>
	public static void SetRunDataSubmitToday ()
	{
		int day = DateTime.Now.DayOfYear;
		PlayerPrefs.SetInt ("submit_run_data_day", day);
	}
	
	/// <summary>
	/// Only the key's presence counts; its stored value is ignored.
	/// </summary>
	public static bool isUserDataSubmit ()
	{
		if (PlayerPrefs.HasKey ("submit_user_data")) {
			return true;
		}
		return false;
	}
	
	public static void SetUserDataSubmit ()
	{
		PlayerPrefs.SetInt ("submit_user_data", 1);
	}
	
	public delegate void UpdateMoneyDelegate ();
	#endregion
	
	#region show
	static public int RemoveCardPrice {
		get {
			return 200;
		}
	}
	
	static public int ContinuePrice {
		get {
			return 5;
		}
	}
	
	/// <summary>
	/// Custom pattern with two digit placeholders and grouping: 1234 gives "1,234" and 5 gives
	/// "05"; the separator follows the current culture.
	/// </summary>
	static public string MountFormat (int _mount)
	{
		return string.Format ("{0:0,0}", _mount);
	}
	
	/// <summary>
	/// Uses the current culture's currency format, so the symbol and decimals vary by device; under
	/// en-US, 0.99 gives "$0.99".
	/// </summary>
	static public string PriceFormat (float _price)
	{
		return string.Format ("{0:c}", _price);	
	}
	#endregion
}
