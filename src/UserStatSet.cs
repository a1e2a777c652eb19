/*
 * Fills the statistics panel's labels from UserStat each time the panel is enabled; its menu
 * handler hides the panel and returns to the main menu.
 */
using UnityEngine;

public class UserStatSet : MonoBehaviour {
	
	public UILabel maxCoinLabel;
	public UILabel maxDistanceLabel;
	public UILabel maxScoreLabel;
	public UILabel playTimeLabel;
	
	public UILabel maxCoinPerRunLabel;
	public UILabel maxDisPerRunLabel;
	public UILabel maxScorePerRunLabel;
	
	void OnEnable() {
		maxCoinLabel.text = "Total Coin : "+UserStat.TotalCoin;
		maxDistanceLabel.text = "Total Distance : "+UserStat.TotalDistance;
		maxScoreLabel.text = "Total Score : "+UserStat.TotalScore;
		playTimeLabel.text = "Play Times : "+UserStat.GameTime;
		
		// The per-run values are the best single run.
		maxCoinPerRunLabel.text = "Max Coin : "+UserStat.MaxCoinPerRun;
		maxDisPerRunLabel.text = "Max Distance : "+UserStat.MaxDistancePerRun;
		maxScorePerRunLabel.text = "Max Score : "+UserStat.MaxScorePerRun;
	}
	
	/// <summary>
	/// Returns through buttoncontrol, which also reinitialises the game scene.
	/// </summary>
	void ClickMenu() {
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.ShowMainMenu();
	}
}
