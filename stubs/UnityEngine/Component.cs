// Stand-in for Unity's components: behaviours with Start, Update and coroutines, transforms,
// rigid bodies and collisions.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public Animation animation { get { return gameObject.GetComponent<Animation> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone (GameObject owner) {
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
				b.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine (IEnumerator routine) {
			// Returns nothing in this stub, while Unity's StartCoroutine returns a Coroutine.
			Engine.Step (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}

		internal void Call (string method) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);

		public void LookAt (Vector3 worldPosition) {
			double x = worldPosition.x - position.x, y = worldPosition.y - position.y, z = worldPosition.z - position.z;
			var q = System.Numerics.Quaternion.CreateFromYawPitchRoll ((float)System.Math.Atan2 (x, z), (float)-System.Math.Atan2 (y, System.Math.Sqrt (x * x + z * z)), 0);
			rotation = new Quaternion (q.X, q.Y, q.Z, q.W);
		}
	}

	public class Rigidbody : Component {
		// Along the body's own axes.
		public Vector3 velocity;

		/// <summary>
		/// Adds the force straight to velocity, with no mass or time step, unlike Unity's default
		/// Force mode.
		/// </summary>
		public void AddRelativeForce (float x, float y, float z) {
			velocity.x += x;
			velocity.y += y;
			velocity.z += z;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}
}
