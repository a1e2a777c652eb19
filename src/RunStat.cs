/*
 * Runs the in-run HUD: shows coins and distance from buttoncontrol, the revive count from
 * PersistValues.LifeNum, and a timed skill bar. HideSkill shows the invincibility and acceleration
 * buttons for items still owned and hides the bar after 10 seconds. Using a skill spends one item,
 * completes mission 10034 and ends the timer early.
 */
using UnityEngine;
using System.Collections;

public class RunStat : MonoBehaviour 
{
	public UILabel coinLabel;
	public UILabel distanceLabel;
	public UILabel reviveLabel;
	
	public GameObject reviveObj;
	public GameObject skills;
	public GameObject head;
	public GameObject pauseButton;
	public GameObject invincibleButton;
	public GameObject accelerationButton;
	
	/// <summary>
	/// Deadline for the skill bar in Time.time seconds; 0 means no timer is pending.
	/// </summary>
	float hideTime;
	
	void UpdateValue()
	{
		coinLabel.text = string.Empty + buttoncontrol.self.CurCoin;
		distanceLabel.text = string.Empty + buttoncontrol.self.CurScore;
	}
	
	void UpdateRevive()
	{
		// The revive marker is shown only when at least one life remains.
		if(PersistValues.LifeNum > 0)
		{
			reviveObj.SetActiveRecursively(true);
			reviveLabel.text = string.Empty + PersistValues.LifeNum;
		}
		else
		{
			reviveObj.SetActiveRecursively(false);
		}
	}
	
	void OnEnable()
	{
		head.SetActiveRecursively(true);
		pauseButton.SetActiveRecursively(true);
		UpdateValue();
		UpdateRevive();
	}
	
	void OnDisable()
	{
		hideTime = 0;
	}
	
	void ActiveInvincible()
	{
		skills.SetActiveRecursively(false);
		
		hideTime = 0;
		
		player.self.ActiveInvincible();
		
		// Spends one of the owned items; the button is only shown while Count is above 0.
		PersistValues.item20004.Count--;
		
		PersistValues.mission10034.Complete = 1;
	}
	
	void ActiveAcceleration()
	{
		skills.SetActiveRecursively(false);
		
		hideTime = 0;
		
		player.self.ActiveAcceleration();
		
		PersistValues.item20005.Count--;
		
		PersistValues.mission10034.Complete = 1;
	}
	
	void HideSkill()
	{
		if(PersistValues.item20004.Count > 0)
		{
			invincibleButton.SetActiveRecursively(true);
		}
		if(PersistValues.item20005.Count > 0)
		{
			accelerationButton.SetActiveRecursively(true);
		}
		
		StartCoroutine(ExecuteHideSkill());
	}
	
	IEnumerator ExecuteHideSkill()
	{
		// The deadline is shared, so a second HideSkill call moves it forward and both running
		// coroutines then wait for the new one.
		hideTime = Time.time + 10;
		
		while(hideTime > Time.time)
		{
			yield return 0;
		}
		
		// Zeroing hideTime from a skill or OnDisable ends the wait on the next frame, and this
		// check then skips the hide.
		if(hideTime > 0)
			skills.SetActiveRecursively(false);
	}
}
