// The console host: plays the engine's part, turning each typed line into taps, keys, time and
// contacts (see README.md). Starts at scene 0.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {
	static void Main () {
		// Builds scene 0 and runs one frame with no input, so the menu's Start calls have run
		// before the first typed command.
		Scenes.Load (0);
		Engine.Frame ();
		string line;
		// The loop ends at the end of input or once Application.Quit sets Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			float seconds;
			// Only the last word is read as the time, and Engine.Run plays round(seconds × 60)
			// frames, at least one: "wait 0.5" plays 30. A "wait" whose last word is not a number
			// falls through to Run, which rejects it with the command list.
			if (word[0] == "wait" && float.TryParse (word[word.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Engine.Run (seconds);
			else
				Engine.Frame (() => Run (word));
		}
	}

	// Runs as the frame's input, after its Start calls.
	static void Run (string[] word) {
		// The name is every word after the command, so names with spaces work: "click Main Camera"
		// gives "Main Camera".
		var name = string.Join (" ", word.Skip (1));
		try {
			switch (word[0]) {
			case "click": Find (name).SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver); break;
			case "press": Find (name).SendMessage ("OnPress", true, SendMessageOptions.DontRequireReceiver); break;
			case "release": Find (name).SendMessage ("OnPress", false, SendMessageOptions.DontRequireReceiver); break;
			// Enum.Parse accepts only KeyCode names, in any case, and the held key is cleared at
			// the end of this frame.
			case "key": Engine.Hold (Enum.Parse<KeyCode> (word[1], true)); break;
			case "hit":
				// Each side gets OnCollisionEnter with the other as the collision's object.
				GameObject one = Find (word[1]), other = Find (word[2]);
				one.SendMessage ("OnCollisionEnter", new Collision { gameObject = other }, SendMessageOptions.DontRequireReceiver);
				other.SendMessage ("OnCollisionEnter", new Collision { gameObject = one }, SendMessageOptions.DontRequireReceiver);
				break;
			// With no fourth word the value is null, so SendMessage refuses a receiver that takes
			// a parameter; this call requires a receiver, so a missing method is logged as well.
			case "send": Find (word[1]).SendMessage (word[2], word.Length > 3 ? Number (word[3]) : null); break;
			case "show":
				// Find throws when the named object itself is missing; after that, it and every
				// object under its path are shown, so "show Heli1" also lists Heli1/Muzzle and
				// Heli1/Boom.
				Find (name);
				foreach (var g in Engine.objects.Where (g => g.name == name || g.name.StartsWith (name + "/")))
					Show (g);
				break;
			case "prefs": Console.WriteLine ("prefs: " + string.Join (", ", Engine.prefs.Select (p => p.Key + " " + p.Value))); break;
			default: throw new ArgumentException ("commands: click, press, release, key, wait, hit, send, show, prefs");
			}
		} catch (Exception e) {
			// Any failure, including one thrown inside a game method, ends only this command, and
			// the loop goes on.
			Console.WriteLine ("Error: " + e.Message);
		}
	}

	static GameObject Find (string name) {
		// Engine.Get also finds hidden objects, so commands reach objects that GameObject.Find
		// would skip.
		var g = Engine.Get (name);
		if (g == null)
			throw new ArgumentException ("no " + name + " in " + Application.loadedLevelName);
		return g;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// Whether it is shown, its slider value, text or audio state, and its scripts' flags.
	static void Show (GameObject g) {
		var text = "[" + Application.loadedLevelName + "] " + g.name + ": " + (g.activeSelf ? "shown" : "hidden");
		var slider = g.GetComponent<UISlider> ();
		if (slider != null)
			text += ", slider " + slider.sliderValue.ToString (CultureInfo.InvariantCulture);
		var label = g.GetComponent<UnityEngine.UI.Text> ();
		if (label != null)
			text += ", text \"" + label.text + "\"";
		var audio = g.GetComponent<AudioSource> ();
		if (audio != null)
			text += ", audio " + (audio.enabled ? "on" : "off") + (audio.isPlaying ? " and playing" : " and stopped");
		// Only the first MonoBehaviour on the object is read, and only the bool fields it declares
		// itself, private ones included.
		var script = g.GetComponent<MonoBehaviour> ();
		if (script != null)
			foreach (var f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where (f => f.FieldType == typeof (bool)))
				text += ", " + f.Name + " " + f.GetValue (script);
		Console.WriteLine (text);
	}
}
