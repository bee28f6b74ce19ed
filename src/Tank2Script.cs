/*
 * Drives a tank that waits five seconds, then sends 0.3 damage for the targeted player position to
 * the object tagged GamePlayController on every unpaused frame, while its fire effect blinks in
 * 0.2-second steps. It watches the PlayerPrefs key Tank1, which Start resets to 0. A value of 1
 * ends the attack, shows the blast and sets this class's own static TankBlast, which is separate
 * from the one in MyTankScript.
 */
using UnityEngine;
using System.Collections;

public class Tank2Script : MonoBehaviour {
	public GameObject TankFire;
	private bool TankAttack;
	private bool flickering;
	public GameObject targetToLookAt;
	public GameObject Blast;
	public static bool TankBlast;
	void Start () {
		PlayerPrefs.SetInt("Tank1", 0);
		TankBlast = false;
		Blast.SetActive (false);
		TankFire.SetActive (false);
		StartCoroutine (WaitForFirstTime ());
	}
	void Update () {
		// With timeScale at 0, no damage is sent and no new blink starts.
		if (TankAttack && Time.timeScale > 0) {
			AttackTarget ();
			if (!flickering)
				StartCoroutine (TankIsAttacking());
		}
		if (PlayerPrefs.GetInt ("Tank1") == 1) {
			RocketHitOnTank();
		}
	}
	IEnumerator WaitForFirstTime ()
	{
		yield return new WaitForSeconds (5f);
		TankFire.SetActive (true);
		TankAttack = true;
	}
	IEnumerator TankIsAttacking ()
	{
		flickering = true;
		yield return new WaitForSeconds (0.2f);
		TankFire.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		TankFire.SetActive (TankAttack);
		flickering = false;
	}
	void AttackTarget ()
	{
		if (targetToLookAt.name == "Player1Position") {
			GameObject.FindGameObjectWithTag ("GamePlayController").SendMessage ("Player1Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
		} else if (targetToLookAt.name == "Player2Position") {
			GameObject.FindGameObjectWithTag ("GamePlayController").SendMessage ("Player2Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
		} else if (targetToLookAt.name == "Player3Position") {
			GameObject.FindGameObjectWithTag ("GamePlayController").SendMessage ("Player3Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
		} else if (targetToLookAt.name == "Player4Position") {
			GameObject.FindGameObjectWithTag ("GamePlayController").SendMessage ("Player4Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
		}
	}
	void RocketHitOnTank ()
	{
		// Update calls this on every frame while Tank1 stays 1, so it repeats each frame.
		TankAttack = false;
		Blast.SetActive (true);
		TankBlast = true;
	}
}
