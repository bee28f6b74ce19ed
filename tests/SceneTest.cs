/*
 * Sets up each scene test by resetting PlayerPrefs, the time scale and the quit flag, loading the
 * level and running one frame. Helpers then find objects by name through Engine and send them UI
 * or collision messages. Parallel runs are disabled because every test shares the static engine,
 * prefs and Console.Out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts a fresh run in a scene that example/Scenes.cs builds, after its first frame.
public abstract class SceneTest {
	protected SceneTest (int level) {
		// The reset happens before the load, so the scene's first frame sees empty prefs.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.quit = false;
		Scenes.Load (level);
		Engine.Frame ();
	}

	protected static GameObject Get (string name) {
		return Engine.Get (name);
	}

	protected static bool Shown (string name) {
		return Get (name).activeSelf;
	}

	protected static float Bar (string name) {
		return Get (name).GetComponent<UISlider> ().sliderValue;
	}

	protected static void Click (string name) {
		// Click and Press send their message through Engine.Frame, while Hit sends it directly;
		// DontRequireReceiver means an object with no handler is not an error.
		Engine.Frame (() => Get (name).SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver));
	}

	protected static void Press (string name, bool pressed) {
		Engine.Frame (() => Get (name).SendMessage ("OnPress", pressed, SendMessageOptions.DontRequireReceiver));
	}

	protected static void Hit (string name, string other) {
		Get (name).SendMessage ("OnCollisionEnter", new Collision { gameObject = Get (other) }, SendMessageOptions.DontRequireReceiver);
	}

	protected static string Output (Action action) {
		var old = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			// Console.Out is restored in finally, so an action that throws does not leave output
			// redirected.
			Console.SetOut (old);
		}
		return output.ToString ();
	}
}
