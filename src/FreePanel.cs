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
		web.self.WatchVideo ();
	}
	
	void MoreCoin ()
	{
		web.self.tapjoy ();
	}
	
	/// <summary>
	/// The ad is shown while this panel is active and hidden again in OnDisable, so the two must
	/// stay paired.
	/// </summary>
	void OnEnable ()
	{
		web.self.ShowAdmob ();
		
		if (PlayerPrefs.HasKey ("UserName")) {
			registerArea.SetActiveRecursively (false);
		}	
		
		// The more-coins button is hidden when this setting is the string "0".
		if (web.self.Tapjoy == "0") {
			moreCoinObj.SetActiveRecursively (false);
		}
	}
	
	void OnDisable ()
	{
		web.self.HideAdmob ();
	}
	
	void Return ()
	{
		gameObject.SetActiveRecursively (false);
	}
	
}
