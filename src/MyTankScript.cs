/*
 * Drives one tank that, five seconds after start, damages the player named by targetToLookAt on
 * each unpaused frame while its fire effect blinks. Once the PlayerPrefs key Tank2 reads 1, Update
 * stops the attack, shows the blast and sets the static TankBlast, which all instances of this
 * class share.
 */
using UnityEngine;
using System.Collections;

public class MyTankScript : MonoBehaviour {
	public GameObject TankFire;
	private bool TankAttack;
	private bool flickering;
	public GameObject targetToLookAt;
	public GameObject Blast;
	public static bool TankBlast;
	void Start () {
		// Resetting Tank2 here keeps a value left over from an earlier round from blowing up the
		// tank on its first frame.
		PlayerPrefs.SetInt("Tank2", 0);
		TankBlast = false;
		Blast.SetActive (false);
		TankFire.SetActive (false);
		StartCoroutine (WaitForFirstTime ());
	}
	void Update () {
		if (TankAttack && Time.timeScale > 0) {
			AttackTarget ();
			if (!flickering)
				StartCoroutine (TankIsAttacking());
		}
		if (PlayerPrefs.GetInt ("Tank2") == 1) {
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
		// Restoring TankAttack rather than true leaves the fire hidden if the tank was hit during
		// the blink.
		TankFire.SetActive (TankAttack);
		flickering = false;
	}
	void AttackTarget ()
	{
		// Sends 0.3 damage once per Update call; target names other than the four positions send
		// nothing.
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
		TankAttack = false;
		Blast.SetActive (true);
		TankBlast = true;
	}
}
