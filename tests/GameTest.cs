using System;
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

	public GameTest()
	{
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		File.Delete(prefs);
		UnityEngine.Random.seed = 7;
	}

	// A new start of the app: statics are fresh, PlayerPrefs come from the file.
	protected void Start()
	{
		player.isStart = true;
		player.magnet = true;
		PersistValues.updateMoneyDelegate = null;
		PurchaseManager.buyState = 0;
		Host.Start(server.url, prefs);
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
