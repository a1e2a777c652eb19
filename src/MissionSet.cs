/*
 * Fills one mission row: the label gets the description, the complete sprite is hidden while the
 * mission is incomplete, and the slider is hidden when progress is -1.
 */
using UnityEngine;

public class MissionSet : MonoBehaviour
{

	public UILabel missionLabel;
	public UISlider missionProgress;
	public GameObject completeSprite;
	
	public void SetValue (Mission _mission)
	{
		missionLabel.text = _mission.Description;
		if (_mission.Complete == 0) {
			completeSprite.SetActiveRecursively (false);
		}
		if (_mission.Progress == -1) {
			missionProgress.gameObject.SetActiveRecursively (false);
		} else {
			missionProgress.numberOfSteps = _mission.Progress;
			// Example: a target of 5 with current progress 2 gives 0.4.
			missionProgress.sliderValue = (float)_mission.CurrentProgress / _mission.Progress;
		}
		
	}
}
