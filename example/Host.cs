// The engine's part for the game: starts the scene, runs frames at a fixed step, turns taps,
// swipes and tilts into input, and reads the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public const float Step = 1f / 30;

	// Builds the scene and runs its first second; PlayerPrefs come from prefsPath (null: none kept).
	public static void Start(string serverUrl, string prefsPath)
	{
		Engine.Reset();
		PlayerPrefs.path = prefsPath;
		PlayerPrefs.Reload();
		Scene.Build(serverUrl);
		Engine.Load();
		Wait(1);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f; t += Step)
			Engine.Tick(Step);
	}

	// What an NGUI button does: its message to its target, when the button is on the screen.
	public static void Tap(string objectName, string message)
	{
		if (!Scene.buttons.Any(b => b.Value == objectName + " " + message && OnScreen(b.Key)))
			throw new ArgumentException("no button " + objectName + " " + message + " on the screen");
		foreach (GameObject go in Engine.objects)
		{
			if (go.name == objectName)
			{
				go.SendMessage(message);
				Engine.Tick(Step);
				return;
			}
		}
		throw new ArgumentException("no object " + objectName);
	}

	// NGUI takes a tap on a shown button whose collider is on.
	static bool OnScreen(GameObject button)
	{
		return button.active && button.GetComponent<Collider>().enabled;
	}

	// A finger down, moved 100 pixels over a frame, and up.
	public static void Swipe(string direction)
	{
		Vector3 move = direction == "up" ? new Vector3(0, 100, 0) : direction == "down" ? new Vector3(0, -100, 0) : direction == "left" ? new Vector3(-100, 0, 0) : direction == "right" ? new Vector3(100, 0, 0) : throw new ArgumentException("swipe up|down|left|right");
		Input.mousePosition = new Vector3(240, 400, 0);
		Input.mouseHeld = true;
		Engine.Tick(Step);
		Input.mousePosition += move;
		Engine.Tick(Step);
		Input.mouseHeld = false;
		Engine.Tick(Step);
	}

	// Typed into the open keyboard, then Done.
	public static void Type(string text)
	{
		if (TouchScreenKeyboard.current == null)
			throw new ArgumentException("no keyboard open");
		TouchScreenKeyboard.current.text = text;
		TouchScreenKeyboard.current.done = true;
		TouchScreenKeyboard.current = null;
		Engine.Tick(Step);
	}

	// The phone tilted sideways: positive steers right.
	public static void Tilt(float x)
	{
		Input.acceleration = new Vector3(0, -x, 0);
	}

	// Every visible label's text and sprite's name, by panel; a button shows what a tap sends.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		Transform runner = player.self.transform;
		sb.AppendFormat("t {0:F1}s  runner {1} heading {2:F0}  speed {3:F1}  level {4}  chaser {5}\n", Time.time, runner.position, runner.eulerAngles.y, player.self.GetSpeed(), MapManager.self.CurLevel, GameObject.Find("Monster") != null || GameObject.Find("Humans") != null ? "shown" : "hidden");
		sb.Append("ahead:" + Ahead(runner) + "\n");
		if (TouchScreenKeyboard.current != null)
			sb.Append("keyboard: open\n");
		foreach (Transform panel in Scene.ui.transform)
		{
			List<string> items = new List<string>();
			Collect(panel, items);
			if (items.Count > 0)
				sb.Append(panel.name + ": " + string.Join(" | ", items) + "\n");
		}
		return sb.ToString();
	}

	// The world as the runner would see it: what is on his lane within 30, nearest first.
	static string Ahead(Transform runner)
	{
		SortedList<float, string> seen = new SortedList<float, string>();
		foreach (GameObject go in Engine.objects)
		{
			Collider c = go.GetComponent<Collider>();
			if (!go.active || c == null || !c.enabled || !c.isTrigger || go.transform.position.y < -20 || (go.layer == 0 && go.tag != "treasure box"))
				continue;
			Vector3 d = go.transform.position - runner.position;
			float ahead = Vector3.Dot(d, runner.forward);
			if (ahead > 0 && ahead < 30 && Mathf.Abs(Vector3.Dot(d, runner.right)) < 4 && !seen.ContainsKey(ahead))
				seen.Add(ahead, (go.layer == 14 ? "junction" : go.layer == 29 ? "control" : go.layer >= 20 && go.layer <= 27 ? "lesson" : go.name) + " " + ahead.ToString("F0"));
		}
		return seen.Count == 0 ? " clear" : " " + string.Join(", ", seen.Values);
	}

	static void Collect(Transform t, List<string> items)
	{
		if (t.gameObject.active)
		{
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			UISlider slider = t.GetComponent<UISlider>();
			string message;
			if (label != null && label.text != "")
				items.Add(t.name + " " + label.text);
			if (sprite != null)
				items.Add("[" + sprite.spriteName + (Scene.buttons.TryGetValue(t.gameObject, out message) && OnScreen(t.gameObject) ? ": tap " + message : "") + "]");
			if (slider != null)
				items.Add(t.name + " " + slider.sliderValue + (slider.numberOfSteps > 0 ? "/" + slider.numberOfSteps : ""));
		}
		foreach (Transform child in t)
			Collect(child, items);
	}
}
