using UnityEngine;

public class FreePanel : MonoBehaviour
{
	public GameObject registerArea;
	public GameObject moreCoinObj;
	
	void Register ()
	{
		if (PlayerPrefs.HasKey ("UserName")) {
			return;
		}
		StartCoroutine (WaitForState ());
	}
	
	/// <summary>
	/// Asks the name and then the email on the on-screen keyboard, a frame at a time until each is
	/// done, then keeps them and sends them once.
	/// </summary>
	System.Collections.IEnumerator WaitForState ()
	{
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open ("");
		while (!keyboard.done) {
			yield return 1;
		}
		string userName = keyboard.text;
		keyboard = TouchScreenKeyboard.Open ("");
		while (!keyboard.done) {
			yield return 1;
		}
		PlayerPrefs.SetString ("UserName", userName);
		PlayerPrefs.SetString ("Email", keyboard.text);
		registerArea.SetActiveRecursively (false);
		SubmitData.self.SubmitUserData ();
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
