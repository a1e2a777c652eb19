using UnityEngine;

/// <summary>
/// Statistics screen, refilled from UserStat each time it is shown.
/// </summary>
public class UserStatSet : MonoBehaviour {
	
	public UILabel maxCoinLabel;
	public UILabel maxDistanceLabel;
	public UILabel maxScoreLabel;
	public UILabel playTimeLabel;
	
	public UILabel maxCoinPerRunLabel;
	public UILabel maxDisPerRunLabel;
	public UILabel maxScorePerRunLabel;
	
	void OnEnable() {
		maxCoinLabel.text = "Max Coin : "+UserStat.MaxCoin;
		maxDistanceLabel.text = "Max Distance : "+UserStat.MaxDistance;
		maxScoreLabel.text = "Max Score : "+UserStat.MaxScore;
		playTimeLabel.text = "Play Times : "+UserStat.GameTime;
		
		// The labels say Total, but these read the per-run best values.
		maxCoinPerRunLabel.text = "Total Coin : "+UserStat.MaxCoinPerRun;
		maxDisPerRunLabel.text = "Total Distance : "+UserStat.MaxDistancePerRun;
		maxScorePerRunLabel.text = "Total Score : "+UserStat.MaxScorePerRun;
	}
	
	void ClickMenu() {
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.ShowMainMenu();
	}
}
