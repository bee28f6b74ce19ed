/*
 * Drives a helicopter enemy keyed on the Heli1 preference: AttackTime turns attacking on after
 * three seconds, after which each frame with a nonzero time scale flashes the muzzle and sends 0.3
 * damage for the targeted guard position to the object tagged GamePlayController. Start resets
 * Heli1 to 0, and once it reads 1 HeliBlast shows the explosion and attacking stops.
 */
using UnityEngine;
using System.Collections;

public class HelicopterEnemy : MonoBehaviour {
	public GameObject Muzzle;
	public GameObject targetToLookAt;
	public GameObject Boom;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Heli1", 0);
		blast = false;
		Boom.SetActive (false);
		Muzzle.SetActive (false);
		HeliAttack = false;
		StartCoroutine (AttackTime ());
	}
	
	// Update is called once per frame
	void Update () {
		if(HeliAttack && Time.timeScale > 0)
		{
			// A fresh flash coroutine starts every frame, so several overlap, each turning the
			// muzzle on after 0.2 s and off 0.2 s later.
			StartCoroutine(HeliFire());
			AttackTarget();
		}
		if(PlayerPrefs.GetInt("Heli1") == 1)
		{
			HeliBlast();
		}
	
	}
	bool HeliAttack;
	bool blast;
	IEnumerator HeliFire()
	{
		yield return new WaitForSeconds(.2f);
		Muzzle.SetActive(true);
		yield return new WaitForSeconds(.2f);
		Muzzle.SetActive (false);
	}
	IEnumerator AttackTime()
	{
		yield return new WaitForSeconds(3f);
		HeliAttack = true;
	}
	void AttackTarget()
	{
		// Only the four exact position names cause damage; any other target name deals none.
		if (targetToLookAt.name == "Player1Position") 
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player1Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}else if (targetToLookAt.name == "Player2Position") 
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player2Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		} else if (targetToLookAt.name == "Player3Position") 
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player3Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		} else if (targetToLookAt.name == "Player4Position") 
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player4Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	void HeliBlast()
	{
		Boom.SetActive (true);
		HeliAttack = false;
		blast = true;
	}
}
