// Stand-in for Unity's Application, PlayerPrefs, Time, Input, Random, Debug and Handheld.
namespace UnityEngine {
	public static class Application {
		public static int loadedLevel { get { return Engine.level; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.level].name; } }

		// Loads at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			// A name not in the scene list gives -1 and so leaves no load pending, where Unity
			// reports an error.
			LoadLevel (System.Array.FindIndex (Engine.scenes, s => s.name == name));
		}

		public static AsyncOperation LoadLevelAsync (int index) {
			return Engine.async = new AsyncOperation { level = index };
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () {
			Debug.Log ("Quit");
			Engine.quit = true;
		}

		// The renderer's part: no image is made.
		public static void CaptureScreenshot (string filename, int superSize) {
			Debug.Log ("CaptureScreenshot " + filename + " at supersize " + superSize);
		}
	}

	public class AsyncOperation {
		public float progress;
		internal int level;
	}

	public static class PlayerPrefs {
		public static int GetInt (string key) {
			int value;
			return Engine.prefs.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Engine.prefs[key] = value;
		}

		public static void DeleteAll () {
			Engine.prefs.Clear ();
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only None and Escape exist in this stub, unlike Unity's full key list, so any other key name
	/// fails to parse.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// The max is excluded.
		public static int Range (int min, int max) {
			return max > min ? random.Next (min, max) : min;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large, InversedLarge, Small, InversedSmall }

	// The device's part: does nothing.
	public static class Handheld {
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
		}
	}
}
