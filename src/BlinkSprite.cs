using UnityEngine;
using System.Collections;

public class BlinkSprite : MonoBehaviour {
	public GameObject sprite;

	// Sent on each hit: the sprite shows for 0.1 s.
	void BlinkSpriteMethod () {
		StartCoroutine (Blink ());
	}

	IEnumerator Blink () {
		sprite.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		sprite.SetActive (false);
	}
}
