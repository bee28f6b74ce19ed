// Stand-in for Unity's Object and GameObject: objects of the loaded scene, found by name and tag,
// reached by SendMessage as the engine does.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var g = new GameObject (o.name + "(Clone)") { tag = o.tag };
			foreach (var c in o.components)
				if (!(c is Transform))
					g.components.Add (c.Clone (g));
			g.transform.position = position;
			g.transform.rotation = rotation;
			Debug.Log ("Instantiate " + g.name);
			return g;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>
		/// This stub accepts any string as a tag, where Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SetActive (bool value) {
			// Only this object changes. The stub keeps no parent and child links, so unlike Unity,
			// hiding "Heli1" leaves "Heli1/Boom" as it was.
			activeSelf = value;
			if (!value)
				Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (var c in components)
				if (c is T t)
					return t;
			return default;
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}

		// Calls the method on every component, whatever its access; a value that does not fit the
		// parameter is an error, as in the engine: no conversion is made.
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeSelf)
				return;
			bool received = false;
			foreach (var c in components.ToArray ()) {
				var m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
					continue;
				received = true;
				var p = m.GetParameters ();
				if (p.Length > 1 || p.Length == 1 && !p[0].ParameterType.IsInstanceOfType (value))
					Debug.Log ("Error: " + methodName + " of " + c.GetType ().Name + " cannot take " + (value == null ? "no value" : "a " + value.GetType ().Name));
				else
					m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { value }, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("Error: SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.activeSelf && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (g => g.activeSelf && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}
}
