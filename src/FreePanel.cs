using UnityEngine;

public class FreePanel : MonoBehaviour
{
	public GameObject registerArea;
	public GameObject moreCoinObj;
	
	public FreePanel ()
	{
	}
	
	void Register ()
	{
		if (PlayerPrefs.HasKey ("UserName")) {
			return;
		}
	}
	
	/// <summary>
	/// Yields once and then ends.
	/// </summary>
	System.Collections.IEnumerator WaitForState ()
	{
		yield return 1;
		
	}
	
	void MoreGame ()
	{
		WebManager.self.WatchVideo ();
	}
	
	void MoreCoin ()
	{
		WebManager.self.ShowTapjoyOffers ();
	}
	
	/// <summary>
	/// The ad is shown while this panel is active and hidden again in OnDisable, so the two must
	/// stay paired.
	/// </summary>
	void OnEnable ()
	{
		WebManager.self.ShowAdmob ();
		
		if (PlayerPrefs.HasKey ("UserName")) {
			registerArea.SetActiveRecursively (false);
		}	
		
		// The more-coins button is hidden when this setting is the string "0".
		if (WebManager.self.Tapjoy == "0") {
			moreCoinObj.SetActiveRecursively (false);
		}
	}
	
	void OnDisable ()
	{
		WebManager.self.HideAdmob ();
	}
	
	void Return ()
	{
		gameObject.SetActiveRecursively (false);
	}
	
}
