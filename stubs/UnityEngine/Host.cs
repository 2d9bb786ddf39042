// stand-in for the Unity player's own part, for example/ and the tests: scenes registered by name
// and order with the code that builds them, the lifecycle calls, frames, keys, touches and trigger
// contacts
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Timed {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Timed> timers = new List<Timed>();
		internal static int pendingLevel = -1;
		internal static double time;
		static bool building;

		// what the game printed: its log, the scenes loaded, the urls opened and the ads shown
		public static readonly List<string> Log = new List<string>();

		public static GameObject[] Objects { get { return objects.ToArray(); } }
		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.prefs; } }
		public static string SceneName { get { return Application.loadedLevel < 0 ? "" : scenes[Application.loadedLevel].Key; } }

		public static void Print (string line) {
			Log.Add(line);
			Console.WriteLine(line);
		}

		public static void Register (string name, Action build) {
			scenes.RemoveAll(s => s.Key == name);
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void AddAsset (string name, Object asset) {
			asset.name = name;
			assets[name] = asset;
		}

		// a prefab: out of the scene, copied by Instantiate
		public static void KeepOut (GameObject prefab) {
			prefab.keptOut = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) KeepOut(child.gameObject);
		}

		public static void Load (string name) {
			Application.LoadLevel(name);
			LoadPending();
		}

		public static void Key (KeyCode key, bool down) {
			(down ? Input.down : Input.up).Add(key);
		}

		public static void Touch (Vector2 position) {
			Input.touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
		}

		// other's collider enters or leaves obj's trigger
		public static void Trigger (GameObject obj, GameObject other, bool enter) {
			Collider trigger = obj.GetComponent<Collider>(), collider = other.GetComponent<Collider>();
			if (!obj.activeInHierarchy || !other.activeInHierarchy || !trigger.enabled || !collider.enabled) return;
			// Only the trigger object's scripts get OnTriggerEnter or OnTriggerExit, whereas Unity
			// sends the message to the scripts of both objects.
			foreach (MonoBehaviour b in obj.GetComponents<MonoBehaviour>()) Call(b, enter ? "OnTriggerEnter" : "OnTriggerExit", collider);
		}

		// what happens is a click or a contact, after the Start calls and before the updates
		public static void Frame (float step, Action happens = null) {
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) {
				if (!b.started && IsLive(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			if (happens != null) happens();
			// FixedUpdate runs exactly once per frame whatever the step, whereas Unity runs it
			// once per fixed timestep, so zero or several times in one frame.
			Each("FixedUpdate");
			Each("Update");
			foreach (Timed t in timers.ToArray()) {
				if (t.owner.destroyed || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) timers.Remove(t);
				else if (time + 0.0001 >= t.due) {
					timers.Remove(t);
					if (t.routine == null) Call(t.owner, t.method);
					else Resume(t.owner, t.routine);
				}
			}
			Each("LateUpdate");
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			LoadPending();
			Input.touchList.Clear();
			Input.down.Clear();
			Input.up.Clear();
		}

		// a new run: no objects, prefs or ads left from the last one
		public static void Reset () {
			foreach (GameObject g in objects.Where(g => !g.transform.parent).ToArray()) DestroyNow(g);
			objects.Clear();
			timers.Clear();
			toDestroy.Clear();
			PlayerPrefs.prefs.Clear();
			Log.Clear();
			pendingLevel = Application.loadedLevel = -1;
			Time.timeScale = 1;
			time = 0;
			AudioListener.pause = false;
			UnityEngine.Advertisements.Advertisement.gameId = null;
			AdColony.zones.Clear();
			ChartboostSDK.Chartboost.cached.Clear();
		}

		static void LoadPending () {
			if (pendingLevel < 0) return;
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where(g => !g.transform.parent && !g.kept).ToArray()) DestroyNow(g);
			Application.loadedLevel = index;
			Print("scene " + SceneName);
			int first = objects.Count;
			building = true;
			scenes[index].Value();
			building = false;
			// all the scene's objects exist before any Awake runs
			foreach (GameObject g in objects.Skip(first).Where(g => !g.transform.parent).ToArray()) {
				if (g.activeInHierarchy) Activate(g);
			}
		}

		static bool IsLive (MonoBehaviour b) {
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static MonoBehaviour[] Live () {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Live()) if (b.started && IsLive(b)) Call(b, method);
		}

		internal static void Wake (Component c) {
			if (building || c.destroyed) return;
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake");
			}
			// a component destroyed in Awake gets nothing more
			if (c is Behaviour b && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Switch(b, true);
		}

		internal static void Switch (Behaviour b, bool on) {
			if (b.enabledCalled == on) return;
			b.enabledCalled = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void Activate (GameObject g) {
			foreach (Component c in g.components.ToArray()) Wake(c);
			foreach (Transform child in g.transform) if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void Deactivate (GameObject g) {
			foreach (Behaviour b in g.GetComponents<Behaviour>()) Switch(b, false);
			foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void DestroyNow (Object o) {
			if (!o) return;
			if (o is Component c) {
				if (c is Behaviour b) Switch(b, false);
				c.destroyed = true;
				return;
			}
			GameObject g = (GameObject)o;
			if (g.activeInHierarchy) Deactivate(g);
			foreach (Transform child in g.transform) DestroyNow(child.gameObject);
			foreach (Component part in g.components) part.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					timers.Add(new Timed { owner = owner, routine = routine, due = time + (wait == null ? 0 : wait.seconds) });
				}
			} catch (Exception e) {
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
		}

		// runs the method of that name that fits the value, public or not; false when there is none
		internal static bool Call (Component c, string name, object value = null) {
			MethodInfo found = null;
			for (Type t = c.GetType(); t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) {
						found = m;
						break;
					}
					if (ps.Length == 0) found = m;
				}
			}
			if (found == null) return false;
			try {
				object result = found.Invoke(c, found.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) Resume((MonoBehaviour)c, routine);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
