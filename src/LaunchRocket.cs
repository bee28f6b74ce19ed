/*
 * Spawns a copy of Rocket at Position, with this object's rotation.
 */
using UnityEngine;

public class LaunchRocket : MonoBehaviour {
	public GameObject Rocket;
	public GameObject Position;

	void LaunchRocketNow(){
		Instantiate (Rocket, Position.transform.position, transform.rotation);
	}
}
