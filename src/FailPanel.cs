/*
 * Shows the current coin, distance and score from buttoncontrol.self each time the panel is
 * enabled, and routes its buttons to retry, the main menu or the store; the last two hide the
 * panel first.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour
{
	public UILabel coinLabel;
	public UILabel distanceLabel;
	public UILabel scoreLabel;
	
	void RunAgain ()
	{
		buttoncontrol.self.runAgain ();
	}
	
	void ClickGameCenter ()
	{
		
	}
	
	void MainMenu ()
	{
		gameObject.SetActiveRecursively (false);
		buttoncontrol.self.ShowMainMenu ();
	}
	
	void ShowStore ()
	{
		gameObject.SetActiveRecursively (false);
		buttoncontrol.self.ShowStore ();
	}
	
	void ShareResult ()
	{
	}
	
	void OnEnable ()
	{
		UpdateValue ();
	}
	
	void UpdateValue ()
	{
		coinLabel.text = buttoncontrol.self.CurCoin + string.Empty;
		distanceLabel.text = buttoncontrol.self.CurDistance + string.Empty;
		scoreLabel.text = buttoncontrol.self.CurScore + string.Empty;
	}
	
}
