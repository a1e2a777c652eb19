/*
 * Mission list panel that, each time it is enabled, pushes every mission object held in
 * PersistValues to its matching row object with SendMessage, which calls SetValue on that row's
 * components. MainMenu hides the panel and hands control back to buttoncontrol.self. PersistValues
 * must have created the missions before the panel is enabled. Each row is paired with its mission
 * only by the field the row is assigned to.
 */
using UnityEngine;

public class MissionStat : MonoBehaviour
{
	
	public GameObject mission10001;
	public GameObject mission10002;
	public GameObject mission10003;
	public GameObject mission10013;
	public GameObject mission10014;
	public GameObject mission10015;
	public GameObject mission10022;
	public GameObject mission10023;
	public GameObject mission10025;
	public GameObject mission10027;
	public GameObject mission10028;
	public GameObject mission10029;
	public GameObject mission10030;
	public GameObject mission10031;
	public GameObject mission10032;
	public GameObject mission10033;
	public GameObject mission10034;
	
	void OnEnable ()
	{
		// SendMessage requires a receiver by default, so a row object with no SetValue method logs
		// an error.
		mission10001.SendMessage ("SetValue", PersistValues.mission10001);
		mission10002.SendMessage ("SetValue", PersistValues.mission10002);
		mission10003.SendMessage ("SetValue", PersistValues.mission10003);
		mission10013.SendMessage ("SetValue", PersistValues.mission10013);
		mission10014.SendMessage ("SetValue", PersistValues.mission10014);
		mission10015.SendMessage ("SetValue", PersistValues.mission10015);
		mission10022.SendMessage ("SetValue", PersistValues.mission10022);
		mission10023.SendMessage ("SetValue", PersistValues.mission10023);
		mission10025.SendMessage ("SetValue", PersistValues.mission10025);
		mission10027.SendMessage ("SetValue", PersistValues.mission10027);
		mission10028.SendMessage ("SetValue", PersistValues.mission10028);
		mission10029.SendMessage ("SetValue", PersistValues.mission10029);
		mission10030.SendMessage ("SetValue", PersistValues.mission10030);
		mission10031.SendMessage ("SetValue", PersistValues.mission10031);
		mission10032.SendMessage ("SetValue", PersistValues.mission10032);
		mission10033.SendMessage ("SetValue", PersistValues.mission10033);
		mission10034.SendMessage ("SetValue", PersistValues.mission10034);
	}
	
	void MainMenu ()
	{
		gameObject.SetActiveRecursively (false);
		buttoncontrol.self.ShowMainMenu ();
	}
	
}
