// stand-in for the rest of the Unity engine that the scripts use: time, input, screen, log,
// PlayerPrefs, scene loading, resources, sound, GUI elements, physics components and attributes
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		// the frame's step times timeScale
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only these four keys exist here, where Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { Escape, Q, E, Y }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static List<Touch> touchList = new List<Touch>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch (int index) { return touchList[index]; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug {
		public static void Log (object message) { Host.Print(message + ""); }
		public static void LogWarning (object message) { Host.Print("warning: " + message); }
		public static void LogError (object message) { Host.Print("error: " + message); }
	}

	// kept for the run
	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static float GetFloat (string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { prefs[key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;

		// at the end of the frame
		public static void LoadLevel (string name) {
			int index = Host.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}

		public static void LoadLevel (int index) { Host.pendingLevel = index; }

		public static void OpenURL (string url) { Host.Print("open url " + url); }
	}

	public static class Resources {
		// null where the asset is absent
		public static Object Load (string path) { return Host.assets.TryGetValue(path, out Object asset) ? asset : null; }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only prints the clip's name; isPlaying then stays true until Stop, whereas Unity clears
		/// it once the clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
			if (clip) Host.Print("sound " + clip.name);
		}

		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class GUIElement : Behaviour {
		public virtual Rect GetScreenRect () { return new Rect(); }

		// a rect of that size around the element's viewport position
		protected Rect Around (float width, float height) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width - width / 2, p.y * Screen.height - height / 2, width, height);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
		public Color color = Color.white;

		/// <summary>
		/// Estimates the width as half the font size per character, where Unity measures the
		/// rendered text.
		/// </summary>
		public override Rect GetScreenRect () { return Around(text.Length * fontSize * 0.5f, fontSize); }
	}

	public class GUITexture : GUIElement {
		public Texture texture;

		public override Rect GetScreenRect () { return Around(transform.localScale.x * Screen.width, transform.localScale.y * Screen.height); }
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Collider : Behaviour {
	}

	public class MeshRenderer : Behaviour {
	}

	/// <summary>
	/// Only holds values here; nothing moves it, unlike Unity's physics.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class SpaceAttribute : Attribute {
		public SpaceAttribute (float height) { }
	}

	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}
}
