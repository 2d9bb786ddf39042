/*
 * Main registers the scenes, loads "start" and hands each input line to Run until input ends. Run
 * dispatches on the first word and drives Host; key, touch, call, enter and exit step frames of
 * 0.02 seconds. An exception from any command, such as a missing word or an unknown name, is
 * printed with its line, and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// does Unity's part: loads the first scene, steps frames and turns each line of its standard
// input into what a player does
public static class Program {

	const float Step = 0.02f;

	public static void Main () {
		Scenes.Register();
		Host.Load("start");
		string line;
		while ((line = Console.ReadLine()) != null){
			Run(line);
		}
	}

	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try {
			switch (words[0]){
				case "wait":
					// Seconds become whole steps: wait 1 runs 50 frames, and a wait shorter than
					// half a step runs none.
					for (int i = Mathf.RoundToInt(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--) Host.Frame(Step);
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(words[1]);
					// The key is down for one frame and up the next, since Host clears both key
					// sets after each frame.
					Host.Key(key, true);
					Host.Frame(Step);
					Host.Key(key, false);
					Host.Frame(Step);
					break;
				case "touch":
					Host.Touch(Find(words[1]).GetComponent<GUIElement>().GetScreenRect().center);
					Host.Frame(Step);
					break;
				case "call":
					GameObject obj = Find(words[1]);
					// The call runs inside the frame, after pending Start calls and before the
					// updates, as a click would.
					Host.Frame(Step, () => Call(obj, words[2], words.Length > 3 ? words[3] : null));
					break;
				case "enter":
				case "exit":
					GameObject trigger = Find(words[1]), other = Find(words[2]);
					Host.Frame(Step, () => Host.Trigger(trigger, other, words[0] == "enter"));
					break;
				case "load":
					Host.Load(words[1]);
					break;
				case "show":
					Show();
					break;
				default:
					Host.Print("unknown command: " + line);
					break;
			}
		} catch (Exception e){
			Host.Print("cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	// the active object of that name first, then an inactive one
	static GameObject Find (string name) {
		GameObject obj = Host.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		if (obj == null) throw new ArgumentException("no object " + name);
		return obj;
	}

	// a public method of the object or of one of its components, as a ui button's click runs it
	static void Call (GameObject obj, string method, string value) {
		foreach (object target in new object[] { obj }.Concat(obj.GetComponents<MonoBehaviour>())){
			// Only the name and the parameter count are matched (one with a value, none without);
			// the object itself is tried before its scripts.
			MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (value == null ? 0 : 1));
			if (m == null) continue;
			Type type = value == null ? null : m.GetParameters()[0].ParameterType;
			// The text is converted to the parameter's type: an enum by member name, anything else
			// by Convert, so "3" for an int parameter gives 3.
			object arg = type == null ? null : type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			m.Invoke(target, arg == null ? null : new[] { arg });
			return;
		}
		throw new ArgumentException("no method " + method);
	}

	static void Show () {
		Host.Print("scene " + Host.SceneName + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause);
		foreach (var pref in Host.Prefs) Host.Print("  pref " + pref.Key + " = " + pref.Value);
		foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy)){
			GUIText guiText = g.guiText;
			UnityEngine.UI.Text uiText = g.GetComponent<UnityEngine.UI.Text>();
			string text = guiText ? " \"" + guiText.text + "\"" + (guiText.enabled ? "" : " (hidden)") : uiText ? " \"" + uiText.text + "\"" : "";
			Host.Print("  " + g.name + " " + g.transform.position + text);
		}
	}
}
