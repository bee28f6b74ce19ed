// Stand-in for NGUI's UIEventListener: the OnClick and OnPress messages a button gets call its
// delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get (GameObject go) {
		var listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}

	void OnClick () {
		if (onClick != null)
			onClick (gameObject);
	}

	void OnPress (bool isPressed) {
		if (onPress != null)
			onPress (gameObject, isPressed);
	}
}
