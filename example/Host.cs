// Host example: does Unity's part for the scripts. It builds each level's objects in code, sends
// Unity's messages every frame and runs frames on the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	const float frameTime = 0.02f;
	static int frames;
	/// <summary>The bird of a round; null on the menu.</summary>
	public static GameObject bird;

	public static void Main()
	{
		Load(0);
		Print();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Run(line);
			Print();
		}
		if (Application.quit) Console.WriteLine("quit");
	}

	/// <summary>Builds the level's objects, fills the scripts' inspector fields, starts them and runs the first frame.</summary>
	public static void Load(int level)
	{
		GameObject.scene.Clear();
		Application.loadedLevel = level;
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		bird = null;
		if (level == 0) {
			new GameObject("UnlockLabel") { tag = "UnlockLabel" }.AddComponent<GUIText>();
			new GameObject("Menu").AddComponent<menu>();
		} else {
			bird = new GameObject("Bird");
			bird.AddComponent<AudioSource>();
			bird.AddComponent<Rigidbody2D>();
			bird.AddComponent<birdmotion>();
			bird.AddComponent<scoring>();
			GameObject hurdle = new GameObject("Hurdle") { tag = "Hurdle" };
			hurdle.AddComponent<AudioSource>();
			hurdle.transform.position = new Vector3(-1, 0, 0);
			new GameObject("Pipes").AddComponent<pipes>();
		}
		foreach (MonoBehaviour script in Scripts(GameObject.scene))
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle());
				if (typeof(Texture).IsAssignableFrom(field.FieldType)) field.SetValue(script, new Texture2D { name = field.Name });
			}
		Send(GameObject.scene, "Start");
		Frame();
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y)) {
			GUI.click = new Vector2(x, y);
			Frame();
		} else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key)) {
			Input.held = key;
			Frame();
			Input.released = key;
			if (!Application.quit) Frame();
		} else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds)) {
			for (int n = (int)Math.Ceiling(seconds / frameTime); n > 0 && !Application.quit; n--)
				Frame();
		} else if (command == "hit" && words.Length == 2 && bird != null) {
			GameObject obstacle = new GameObject(words[1]) { tag = words[1] };
			obstacle.AddComponent<AudioSource>();
			Send(new[] { bird }, "OnCollisionEnter2D", new Collision2D { gameObject = obstacle });
			Frame();
		} else if (command == "pass") {
			scoring.UpdateScore = true;
			Frame();
		} else {
			Console.WriteLine("commands: click X Y | key Escape | wait SECONDS | hit TAG | pass");
		}
	}

	/// <summary>One frame as Unity runs it; a level asked for is loaded at its end.</summary>
	static void Frame()
	{
		Time.time = ++frames * frameTime;
		Send(GameObject.scene, "FixedUpdate");
		Send(GameObject.scene, "Update");
		// A click or a key gets an OnGUI pass of its own, then the repaint pass draws what is shown;
		// the key stays held or let go for both passes.
		if (GUI.click != null || Input.held != null || Input.released != null) Send(GameObject.scene, "OnGUI");
		GUI.click = null;
		GUI.drawn.Clear();
		Send(GameObject.scene, "OnGUI");
		Input.held = Input.released = null;
		if (Application.levelAsked is int level) {
			Application.levelAsked = null;
			Load(level);
		}
	}

	/// <summary>Calls the message, a private method found by name, on every script of the objects.</summary>
	static void Send(IEnumerable<GameObject> objects, string message, params object[] arguments)
	{
		foreach (MonoBehaviour script in Scripts(objects))
			script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
	}

	/// <summary>The scripts of the objects, taken before any message can add an object.</summary>
	static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects)
	{
		return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
	}

	/// <summary>The last frame as lines: the level, the volume, the GUI texts, the bird and each GUI call.</summary>
	public static List<string> Screen()
	{
		List<string> lines = new List<string> { "level " + Application.loadedLevel + ", volume " + AudioListener.volume };
		foreach (GUIText text in GameObject.scene.Select(o => o.GetComponent<GUIText>()).Where(t => t != null))
			lines.Add("GUIText " + text.name + " size " + text.fontSize + (text.enabled ? " shown" : " hidden"));
		if (bird != null)
			lines.Add("bird at " + bird.transform.position.x + "," + bird.transform.position.y + (bird.rigidbody2D.isKinematic ? " kinematic" : "")
				+ ", gravity " + bird.GetComponent<birdmotion>().gravity.y);
		foreach (var d in GUI.drawn)
			lines.Add(d.kind + " " + d.rect.x.ToString("0") + "," + d.rect.y.ToString("0") + " " + d.rect.width.ToString("0") + "x"
				+ d.rect.height.ToString("0") + " " + d.what + (d.style?.normal.background != null ? " bg " + d.style.normal.background.name : ""));
		return lines;
	}

	static void Print()
	{
		Console.WriteLine(string.Join("\n", Screen()));
	}
}
