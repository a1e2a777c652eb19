/*
 * Sets up the saved statistics and achievement flags in PlayerPrefs, and reads back the flags that
 * already exist. Awake writes 0 for each missing stat key, then calls initchengjiu. initchengjiu
 * does the same for ten achievement keys. Where an achievement key already exists, it copies the
 * stored value into the matching field, and a value of 1 clears the alpha of the paired color
 * field. An existing key is never overwritten, so saved values carry over between launches.
 */
using UnityEngine;
public class AchievementManager : MonoBehaviour {
	private int shop_circle;
	private int shop_tieshi;
    private int shop_wudi;
    private int shop_wudijiasu;
    private int shop_manyCoin;
	/// <summary>
	/// These cache the achievement values read from PlayerPrefs under keys with the same names.
	/// initchengjiu fills only the ten from novicerunner through lumpRun.
	/// </summary>
	private int achivement_novicerunner;
    private int achivement_pocketChange;
    private int achivement_adventurer;
    private int achivement_sprinter;
    private int achivement_misterRun;
    private int achivement_piggyBank;
    private int achivement_treasureHunter;
    private int achivement_megaBonus;
    private int achivement_athlete;
    private int achivement_lumpRun;
    private int achivement_resurrection;
    private int achivement_basicPowers;
    private int achivement_highRoller;
    private int achivement_payday;
    private int achivement_headStart;
	
	/// <summary>
	/// Each color pairs by number with an achievement in initchengjiu, in field order: novicerunner
	/// goes with color1, pocketChange with color2, and so on to lumpRun with color10.
	/// </summary>
	private Color color1;
	private Color color2;
	private Color color3;
	private Color color4;
	private Color color5;
	private Color color6;
	private Color color7;
	private Color color8;
	private Color color9;
	private Color color10;
	
	/// <summary>
	/// Unity runs every object's Awake before any Start in the scene, so a component that reads
	/// these keys in its own Start finds them already set.
	/// </summary>
	void Awake()
	{
		// data
		if(!PlayerPrefs.HasKey("noid"))
		{
			// The HasKey guard keeps any stored value. Writing 0 without it would wipe saved
			// progress on every launch.
			PlayerPrefs.SetInt("noid", 0);
		}

		if(!PlayerPrefs.HasKey("totalCoinleft")){
						PlayerPrefs.SetInt("totalCoinleft",0);
				}else{
						
				}
        // highestScore, longestRun and mostCoin start at 0 here, so any best-value comparison made
        // against them begins from zero.
        if (!PlayerPrefs.HasKey("highestScore"))
		{
						PlayerPrefs.SetInt("highestScore", 0);
				}else{
						
				}
        if (!PlayerPrefs.HasKey("longestRun"))
        {
            PlayerPrefs.SetInt("longestRun", 0);
        }
        else
        {

        }
        if (!PlayerPrefs.HasKey("mostCoin"))
        {
            PlayerPrefs.SetInt("mostCoin", 0);
        }
        else
        {

        }
        if (!PlayerPrefs.HasKey("totalGames"))
        {
            PlayerPrefs.SetInt("totalGames", 0);
        }
        else
        {

        }
        if (!PlayerPrefs.HasKey("totalDistance"))
        {
            PlayerPrefs.SetInt("totalDistance", 0);
        }
        else
        {

        }
        if (!PlayerPrefs.HasKey("totalCoins"))
        {
            PlayerPrefs.SetInt("totalCoins", 0);
        }
        else
        {

        }
		// chengjiu
		initchengjiu();
		// init color
		InitColor();
	}
	void Start () {
	
	}
	
	/// <summary>
	/// Each of the ten blocks follows the same rule. A missing key is stored as 0 and the field
	/// stays at its default. A present key is copied into the field, and only an exact 1 changes
	/// the paired color.
	/// </summary>
	public void initchengjiu(){
		if(!PlayerPrefs.HasKey("achivement_novicerunner")){
						PlayerPrefs.SetInt("achivement_novicerunner", 0);
			}else{
				// The read happens only in the else branch. So on the launch that first creates
				// the key, the field and the color are left as they were.
				achivement_novicerunner = PlayerPrefs.GetInt("achivement_novicerunner");
				if(achivement_novicerunner==1){
					// Example: a stored achivement_novicerunner of 1 gives the field 1 and sets
					// color1.a to 0. A stored 0 or 2 sets the field but leaves color1 alone.
					color1.a=0;		
				}
			}

		if(!PlayerPrefs.HasKey("achivement_pocketChange")){
						PlayerPrefs.SetInt("achivement_pocketChange", 0);
			}else{
				achivement_pocketChange = PlayerPrefs.GetInt("achivement_pocketChange");
				if(achivement_pocketChange==1){
					color2.a=0;		
				}
			}

		if(!PlayerPrefs.HasKey("achivement_adventurer")){
						PlayerPrefs.SetInt("achivement_adventurer", 0);
			}else{
				achivement_adventurer = PlayerPrefs.GetInt("achivement_adventurer");
				if(achivement_adventurer==1){
					color3.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_sprinter")){
						PlayerPrefs.SetInt("achivement_sprinter", 0);
			}else{
                achivement_sprinter = PlayerPrefs.GetInt("achivement_sprinter");
                if (achivement_sprinter == 1)
                {
					color4.a=0;		
				}
			}
       
		if(!PlayerPrefs.HasKey("achivement_misterRun")){
						PlayerPrefs.SetInt("achivement_misterRun", 0);
			}else{
                achivement_misterRun = PlayerPrefs.GetInt("achivement_misterRun");
                if (achivement_misterRun == 1)
                {
					color5.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_piggyBank")){
						PlayerPrefs.SetInt("achivement_piggyBank", 0);
			}else{
                achivement_piggyBank = PlayerPrefs.GetInt("achivement_piggyBank");
                if (achivement_piggyBank == 1)
                {
					color6.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_treasureHunter")){
						PlayerPrefs.SetInt("achivement_treasureHunter", 0);
			}else{
                achivement_treasureHunter = PlayerPrefs.GetInt("achivement_treasureHunter");
                if (achivement_treasureHunter == 1)
                {
					color7.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_megaBonus")){
						PlayerPrefs.SetInt("achivement_megaBonus", 0);
			}else{
                achivement_megaBonus = PlayerPrefs.GetInt("achivement_megaBonus");
                if (achivement_megaBonus == 1)
                {
					color8.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_athlete")){
						PlayerPrefs.SetInt("achivement_athlete", 0);
			}else{
                achivement_athlete = PlayerPrefs.GetInt("achivement_athlete");
                if (achivement_athlete == 1)
                {
					color9.a=0;		
				}
			}
		if(!PlayerPrefs.HasKey("achivement_lumpRun")){
						PlayerPrefs.SetInt("achivement_lumpRun", 0);
			}else{
                achivement_lumpRun = PlayerPrefs.GetInt("achivement_lumpRun");
                if (achivement_lumpRun == 1)
                {
					color10.a=0;		
				}
			}
	}
	private void InitColor()
	{
	}
}
