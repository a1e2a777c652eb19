/*
 * Main-menu panel that checks whether ObjectPool.self is ready each time it is enabled. If it is,
 * the panel only hides the loading object; otherwise it shows it and starts a coroutine. The
 * coroutine pushes the five buttons 2 units off their places and waits a frame at a time for the
 * pool. It then hides the loading object, slides the buttons back and ends with a shared, fading
 * sideways wobble.
 */
using UnityEngine;
using System.Collections;

public class MainPanel : MonoBehaviour
{
	public GameObject loadingObj;
	public Transform playButton;
	public Transform shopButton;
	public Transform moreButton;
	public Transform missionButton;
	public Transform statsButton;
	
	void ShowStore ()
	{
		gameObject.SetActiveRecursively (false);
		buttoncontrol.self.ShowStore ();
	}
	
	void ClickMoreGame ()
	{
		WebManager.self.Moregame ();
	}
	
	void UpdateState ()
	{
		if (ObjectPool.self != null && ObjectPool.self.IsReady) {
			loadingObj.SetActiveRecursively (false);
		} else {
			loadingObj.SetActiveRecursively (true);
			StartCoroutine (ButtonAnimation ());
		}
	}
	
	IEnumerator ButtonAnimation ()
	{
		//button init location
		Vector3 playLoc = playButton.position;
		Vector3 shopLoc = shopButton.position;
		Vector3 moreLoc = moreButton.position;
		Vector3 missionLoc = missionButton.position;
		Vector3 statsLoc = statsButton.position;
		
		//show animation
		playButton.position = playLoc + playButton.right * -2f;
		shopButton.position = shopLoc + shopButton.right * -2f;
		moreButton.position = moreLoc + moreButton.right * 2f;
		missionButton.position = missionLoc + missionButton.right * 2f;
		statsButton.position = statsLoc + statsButton.right * 2f;
		
		while (ObjectPool.self == null || !ObjectPool.self.IsReady) {			
			yield return 1;
		}
		loadingObj.SetActiveRecursively (false);
		
		// Each frame lerps from the current position with a growing factor, so the slide eases
		// out; the factor passes 1 after about 0.1 s and Lerp clamps, so the buttons land exactly.
		float factor = 0f;	
		while (factor <= 1f) {
			factor += Time.deltaTime * 10f;
			playButton.position = Vector3.Lerp (playButton.position, playLoc, factor);
			shopButton.position = Vector3.Lerp (shopButton.position, shopLoc, factor);
			moreButton.position = Vector3.Lerp (moreButton.position, moreLoc, factor);
			missionButton.position = Vector3.Lerp (missionButton.position, missionLoc, factor);
			statsButton.position = Vector3.Lerp (statsButton.position, statsLoc, factor);
			yield return 1;
		}
		
		factor = 0f;
		while (factor < 1f) {
			factor += Time.deltaTime * 5f;
			if (factor > 1f) {
				factor = 1f;
			}
			
			// All buttons use playButton.right. The offset decays to zero at factor 1; at factor
			// 0.2 it is sin(1) × 0.5 × 0.8 ≈ 0.34 units.
			Vector3 moveFactor = playButton.right * Mathf.Sin (factor * 5f) * 0.5f * (1f - factor);
			playButton.position = playLoc + moveFactor;
			shopButton.position = shopLoc + moveFactor;
			moreButton.position = moreLoc + moveFactor;
			missionButton.position = missionLoc + moveFactor;
			statsButton.position = statsLoc + moveFactor;
			yield return 1;
		}
		
	}
	
	void OnEnable ()
	{
		UpdateState ();
	}
	
	void ClickGameCenter ()
	{
	}
	
	void ClickFacebook ()
	{
	}
}
