/*
 * Pause menu that refreshes distance and score each time it is enabled; starting a new game or
 * leaving for the main menu goes through NoMoneyDialog's shared confirmation, which runs the
 * stored method only after Yes.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
	public UILabel distanceLabel;
	public UILabel scoreLabel;
	
	void NewGame ()
	{
		buttoncontrol.self.NewGame ();
	}
	
	void ConfirmNewGame ()
	{
		NoMoneyDialog.self.confirmDelegate = NewGame;
		NoMoneyDialog.self.ShowConfirm ();
	}
	
	void ResumeGame ()
	{
		buttoncontrol.self.ResumeGame ();
	}
	
	void ShowMainMenu ()
	{
		gameObject.SetActiveRecursively (false);
		buttoncontrol.self.ShowMainMenu ();
	}
	
	void ConfirmMainMenu ()
	{
		NoMoneyDialog.self.confirmDelegate = ShowMainMenu;
		NoMoneyDialog.self.ShowConfirm ();
	}
	
	void OnEnable ()
	{
		distanceLabel.text = buttoncontrol.self.CurDistance + string.Empty;
		scoreLabel.text = buttoncontrol.self.CurScore + string.Empty;
	}
}
