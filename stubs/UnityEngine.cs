// Stand-in for the Unity engine, which can't run here: only the members that src/ and the host
// example call. The host (example/Host.cs) builds the levels, runs the frames and sets the input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return x <= p.x && p.x < x + width && y <= p.y && p.y < y + height; }
	}
	public struct Color {
		public float r, g, b, a;
		public static Color black { get { return new Color { a = 1 }; } }
	}
	public class Object {
		public string name;
	}
	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}
	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none = new GUIStyle();
	}

	public class GameObject : Object {
		/// <summary>The loaded level's objects; every new GameObject joins it.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		/// <summary>
		/// A tag with no object gives null here, and so does a tag that is not defined, where
		/// Unity's FindWithTag throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return scene.Find(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {}
	public class Transform : Component {
		public Vector3 position;
	}
	public class AudioSource : Component {
		public void Play() { Console.WriteLine(name + " sound plays"); }
		public void Stop() { Console.WriteLine(name + " sound stops"); }
	}
	public class Rigidbody2D : Component {
		public bool isKinematic;
	}
	public class GUIText : Behaviour {
		public int fontSize;
	}
	public class Camera : Behaviour {
		/// <summary>
		/// With no object tagged MainCamera this throws a NullReferenceException, where Unity's
		/// Camera.main returns null.
		/// </summary>
		public static Camera main { get { return GameObject.FindWithTag("MainCamera").GetComponent<Camera>(); } }
	}
	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed at 1280x720 here, where Unity reports the real window or
		/// display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
	public static class Time {
		public static float time;
	}
	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	public enum KeyCode { Escape }
	public static class Input {
		/// <summary>The key held this frame, set by the host.</summary>
		public static KeyCode? held;
		/// <summary>The key let go this frame, set by the host.</summary>
		public static KeyCode? released;
		public static bool GetKey(KeyCode key) { return held == key; }
		public static bool GetKeyUp(KeyCode key) { return released == key; }
	}
	public static class AudioListener {
		public static float volume = 1;
	}
	public static class Application {
		public static int loadedLevel;
		/// <summary>The level that LoadLevel asked for; the host loads it at the end of the frame.</summary>
		public static int? levelAsked;
		public static bool quit;
		public static void LoadLevel(int level) { levelAsked = level; }
		public static void Quit() { quit = true; }
	}
	public static class PlayerPrefs {
		static Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) { return saved.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return saved.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { saved.Clear(); }
		/// <summary>
		/// Values are kept only in memory and each one is also printed, which Unity's PlayerPrefs
		/// does not do.
		/// </summary>
		static void Set(string key, object value) {
			saved[key] = value;
			Console.WriteLine(key + " = " + value);
		}
	}

	public static class GUI {
		/// <summary>The host's click of this frame; the button it falls in uses it up.</summary>
		public static Vector2? click;
		/// <summary>What was drawn this frame, in order; the style is kept to show its background.</summary>
		public static List<(string kind, Rect rect, string what, GUIStyle style)> drawn = new List<(string, Rect, string, GUIStyle)>();
		public static bool Button(Rect rect, string text, GUIStyle style) { return Pressed(rect, "\"" + text + "\"", style); }
		public static bool Button(Rect rect, Texture image, GUIStyle style) { return Pressed(rect, image.name, style); }
		public static bool Button(Rect rect, string text) { return Button(rect, text, null); }
		public static void Label(Rect rect, string text, GUIStyle style) { drawn.Add(("Label", rect, "\"" + text + "\"", style)); }
		/// <summary>
		/// No typing reaches this stub, so it always returns the text it was given, where Unity
		/// returns the edited text.
		/// </summary>
		public static string TextField(Rect rect, string text, GUIStyle style) {
			drawn.Add(("TextField", rect, "\"" + text + "\"", style));
			return text;
		}
		public static void DrawTexture(Rect rect, Texture image) { drawn.Add(("DrawTexture", rect, image.name, null)); }
		static bool Pressed(Rect rect, string what, GUIStyle style) {
			drawn.Add(("Button", rect, what, style));
			if (click == null || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}
}
