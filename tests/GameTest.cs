using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does: the scene, the frame loop and the web server stand-in, on a
// clean PlayerPrefs kept in a file of the test's own.
public class GameTest : IDisposable
{
	protected static GameServer server = new GameServer(0, Path.Combine(AppContext.BaseDirectory, "server-config.txt"));
	protected string prefs = Path.GetTempFileName();
	bool started;

	public GameTest()
	{
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		File.Delete(prefs);
		UnityEngine.Random.seed = 7;
	}

	// A new start of the app: the statics that outlive a scene are set back, PlayerPrefs come from the file.
	protected void Start(string serverUrl = null)
	{
		if (started)
			Assert.Equal(0, Engine.errors);
		started = true;
		player.isStart = true;
		player.magnet = true;
		PersistValues.updateMoneyDelegate = null;
		PurchaseManager.buyState = 0;
		store.tapjoy = null;
		Host.Start(serverUrl ?? server.url, prefs);
	}

	// Saved before the next Start, as a former session would have left it.
	protected void Prefs(string key, int value)
	{
		PlayerPrefs.path = prefs;
		PlayerPrefs.Reload();
		PlayerPrefs.SetInt(key, value);
	}

	// A run past the tutorial, until the runner has control.
	protected void Run()
	{
		Prefs("teach_complete", 1);
		Start();
		Host.Tap("buttoncontrol", "TapBegin");
		Until(() => player.self.transform.position.z > 11);
	}

	protected static void Until(Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; !condition(); t += Host.Step)
		{
			Assert.True(t < seconds, "timed out");
			Engine.Tick(Host.Step);
		}
	}

	// Frames with the web's time to answer.
	protected static void UntilAnswered(Func<bool> condition)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < 500, "no answer");
			System.Threading.Thread.Sleep(10);
			Engine.Tick(Host.Step);
		}
	}

	// A pooled road piece laid on the runner's way at z, bare.
	protected static GameObject Lay(string name, float z)
	{
		GameObject go = ObjectPool.self.getObject(name);
		go.transform.position = new Vector3(0, 0, z);
		go.active = true;
		RoadUtil road = go.GetComponent<RoadUtil>();
		road.ShowCoin(false);
		road.ShowSkill(false);
		road.ShowTreasureBox(false);
		return go;
	}

	protected static float Z { get { return player.self.transform.position.z; } }

	// Labels of a panel by their text's start.
	protected static string Line(string panel, string start)
	{
		foreach (UILabel label in Labels(Obj(panel).transform))
			if (label.text.StartsWith(start))
				return label.text;
		return null;
	}

	static IEnumerable<UILabel> Labels(Transform t)
	{
		if (t.gameObject.active && t.GetComponent<UILabel>() != null)
			yield return t.GetComponent<UILabel>();
		foreach (Transform child in t)
			foreach (UILabel label in Labels(child))
				yield return label;
	}

	protected static GameObject Obj(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject go in Engine.objects)
		{
			Transform t = go.transform;
			int i = names.Length - 1;
			while (t != null && i >= 0 && t.name == names[i])
			{
				t = t.parent;
				i--;
			}
			if (i < 0)
				return go;
		}
		throw new ArgumentException("no object " + path);
	}

	protected static string Text(string path)
	{
		GameObject go = Obj(path);
		Assert.True(go.active, path + " is hidden");
		return go.GetComponent<UILabel>().text;
	}

	protected static bool Shown(string path)
	{
		return Obj(path).active;
	}

	protected static buttoncontrol Control { get { return buttoncontrol.self; } }

	public void Dispose()
	{
		Assert.Equal(0, Engine.errors);
		File.Delete(prefs);
	}
}
