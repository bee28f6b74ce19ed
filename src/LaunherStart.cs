using UnityEngine;

public class LaunherStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Local-axis push applied once at spawn: 1200 up (y) and 1400 forward (z).
		gameObject.rigidbody.AddRelativeForce(0,1200,1400);
	}
}
