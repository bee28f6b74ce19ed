// Stand-in for the Unity engine's player loop, for the console host and the tests: it holds the
// scenes and the loaded one, runs frames of 1/60 s and keeps PlayerPrefs in memory for the run.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public static (string name, System.Action build)[] scenes;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();
		public static bool quit;
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static double time;
		internal static int level, pending = -1;
		internal static AsyncOperation async;

		// Loads at once: the old scene's objects and coroutines go.
		public static void Load (int index) {
			objects.Clear ();
			routines.Clear ();
			async = null;
			pending = -1;
			level = index;
			Debug.Log ("[scene " + index + " " + scenes[index].name + "]");
			scenes[index].build ();
		}

		// Prefabs are assets: kept out of the scene until instantiated.
		public static GameObject Prefab (GameObject prefab) {
			objects.Remove (prefab);
			return prefab;
		}

		// Any object of the loaded scene, shown or not.
		public static GameObject Get (string name) {
			return objects.Find (g => g.name == name);
		}

		public static void Hold (KeyCode key) {
			keys.Add (key);
		}

		public static void Run (float seconds) {
			for (int i = System.Math.Max (1, (int)System.Math.Round (seconds * 60)); i > 0; i--)
				Frame ();
		}

		// Start for behaviours not yet started, the host's input (taps reach NGUI in Update), Update,
		// coroutines, then a pending level load.
		public static void Frame (System.Action input = null) {
			time += Time.timeScale / 60.0;
			var waiting = routines.ToArray ();
			var now = objects.ToArray ();
			foreach (var g in now)
				foreach (var b in g.components.ToArray ())
					if (b is MonoBehaviour m && g.activeSelf && m.enabled && !m.started) {
						m.started = true;
						m.Call ("Start");
					}
			if (input != null)
				input ();
			foreach (var g in now)
				foreach (var b in g.components.ToArray ())
					if (b is MonoBehaviour m && g.activeSelf && m.enabled && m.started)
						m.Call ("Update");
			foreach (var r in waiting)
				if (r.due <= time + 1e-4 && routines.Remove (r))
					Step (r.owner, r.routine);
			keys.Clear ();
			if (async != null) {
				if (async.progress >= 0.9f) {
					pending = async.level;
					async = null;
				} else
					async.progress = System.Math.Min (0.9f, async.progress + 0.3f);
			}
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Load (index);
			}
		}

		// Runs the coroutine up to its next yield; a wait counts scaled seconds.
		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) {
				var wait = routine.Current as WaitForSeconds;
				routines.Add ((owner, routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}
	}
}
