// Stand-in for the engine's services: time, input, logging, saved settings, the web and the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static int frameCount;
	}

	// The host sets the finger (mouse) and the tilt before a frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool mouseWasHeld;

		/// <summary>
		/// The button number is ignored, so every button reads as the one finger; Unity tells left,
		/// right and middle apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseWasHeld; }
	}

	// The on-screen keyboard: the host types into the open one (current) and presses Done.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text)
		{
			current = new TouchScreenKeyboard();
			current.text = text;
			return current;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add("" + message);
			Console.Error.WriteLine("log: " + message);
		}

		public static void LogError(object message)
		{
			Engine.log.Add("error: " + message);
			Console.Error.WriteLine("error: " + message);
		}
	}

	// Values are kept in a file (path), so they last from one start to the next.
	public static class PlayerPrefs
	{
		public static string path;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (path != null && File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3)
							values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : (object)p[2];
					}
				}
				return values;
			}
		}

		// Reads the file again on the next use.
		public static void Reload()
		{
			values = null;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Each change is written to the file at once; Unity holds it until PlayerPrefs.Save or
			// quitting.
			Save();
		}

		static void Save()
		{
			if (path == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + (kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value));
			File.WriteAllLines(path, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			// Only logged: no browser opens, as it would in Unity.
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// The same fixed value on every device and run.
		/// </summary>
		public static string deviceUniqueIdentifier = "stand-in-device";
	}

	public static class iPhoneSettings
	{
		public static string uniqueIdentifier = "stand-in-device";
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, "" + i);
		}
	}

	// Real HTTP: a GET, or a POST of the form; a coroutine that yields it waits until it is done.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task task;
		public string text;
		public string error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			task = Task.Run(async () => {
				try
				{
					HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					text = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode)
						error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			});
		}

		public bool isDone { get { return task.IsCompleted; } }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so nothing is added, where Unity adds the required component with
		/// the script.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
