/*
 * Posts player statistics and contact details as form data to two web endpoints when the object
 * starts. Run statistics from UserStat are sent at most once per day. The name and email stored in
 * PlayerPrefs are sent only once, and only if a UserName key exists. Each PersistValues flag is
 * set only after a request finishes without error, so a failed post is tried again on the next
 * start.
 */
using UnityEngine;
using System.Collections;

public class SubmitData : MonoBehaviour
{
	public static SubmitData self;
	
	void Awake()
	{
		self = this;
	}
	
	void Start()
	{
		SubmitRunData();
		SubmitUserData();
	}
	
	//=========================    R  U  N    =========================
	public string runDataURL = "https://203.0.113.10/zombiechasing_data.php";
	
	public void SubmitRunData()
	{
		// Checked before the coroutine starts, so nothing is sent on a day already marked.
		if(PersistValues.isRunDataSubmitToday())
		{
			return;
		}
		StartCoroutine(ExecuteSubmitRunData());
	}
	
	private IEnumerator ExecuteSubmitRunData()
	{
		WWWForm form = new WWWForm();
		form.AddField("uuid", string.Empty + iPhoneSettings.uniqueIdentifier);
		form.AddField("TotalSession", UserStat.GameTime);
		form.AddField("MostCoinsOneGame", UserStat.MaxCoinPerRun);
		form.AddField("LongestDistance", UserStat.MaxDistancePerRun);
       	form.AddField("HighestScore", UserStat.MaxScorePerRun);
       	form.AddField("TotalCoinsGet", UserStat.TotalCoin);
       	form.AddField("TotalDistance", UserStat.TotalDistance);
        WWW www = new WWW(runDataURL, form);
        yield return www;
        
        if (www.error != null) 
        {
        	yield break;
        }
        else 
        {
            PersistValues.SetRunDataSubmitToday();
        }
        
        yield break;
	}
	
	//=========================    U  S  E  R    =========================
	public string userDataURL = "https://203.0.113.10/zombiechasing_email.php";
	
	public void SubmitUserData()
	{
		// Without a UserName key nothing is sent and the flag stays unset, so a later start can
		// still submit once a name is saved.
		if(PersistValues.isUserDataSubmit() || !PlayerPrefs.HasKey("UserName"))
		{
			return;
		}
		StartCoroutine(ExecuteSubmitUserData());
	}
	
	private IEnumerator ExecuteSubmitUserData()
	{
		WWWForm form = new WWWForm();
		form.AddField("uuid", string.Empty + iPhoneSettings.uniqueIdentifier);
		form.AddField("name", string.Empty + PlayerPrefs.GetString("UserName"));
		form.AddField("email", string.Empty + PlayerPrefs.GetString("Email"));
		WWW www = new WWW(userDataURL, form);
        yield return www;
        
        if (www.error != null) 
        {
        	yield break;
        }
        else 
        {
            PersistValues.SetUserDataSubmit();
        }
        
        yield break;
	}
}
