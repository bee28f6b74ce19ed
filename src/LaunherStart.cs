using UnityEngine;

public class LaunherStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Local-axis push applied once at spawn: 1200 up (y) and 1400 forward (z).
		gameObject.rigidbody.AddRelativeForce(0,1200,1400);
	}

	void OnCollisionEnter(Collision col)
	{
		// The enemies read the flag named after them ("Heli1", "Tank2" ...).
		PlayerPrefs.SetInt(col.gameObject.name, 1);
	}
}
