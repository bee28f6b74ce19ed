// Stand-in for Unity's AudioSource, AudioClip and Animation: no sound is made; one-shot clips are
// printed by name.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log ("PlayOneShot " + clip.name);
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;
		double startTime;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey (name))
					states[name] = new AnimationState ();
				return states[name];
			}
		}

		public void Play (string name) {
			playing = name;
			startTime = Engine.time;
		}

		// A Once clip plays for one second.
		public bool IsPlaying (string name) {
			return playing == name && (this[name].wrapMode != WrapMode.Once || Engine.time - startTime < 1);
		}
	}
}
