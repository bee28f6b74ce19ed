/*
 * Drives one helicopter enemy: three seconds after Start it begins attacking, and on each unpaused
 * frame it starts a muzzle-flash coroutine and sends 0.3 damage to the object tagged
 * GamePlayController for the guard named by targetToLookAt. When the Heli2 preference reads 1 it
 * shows the explosion and stops attacking; Start clears that key so each scene load begins
 * unexploded.
 */
using UnityEngine;
using System.Collections;

public class Heli2 : MonoBehaviour {
	public GameObject Muzzle;
	public GameObject targetToLookAt;
	public GameObject Boom;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Heli2", 0);
		blast = false;
		Boom.SetActive (false);
		Muzzle.SetActive (false);
		HeliAttack = false;
		StartCoroutine (AttackTime ());
	}
	
	// Update is called once per frame
	void Update () {
		// Damage is sent per frame, so its rate follows frame rate: at 60 frames a second a guard
		// loses 0.3 × 60 = 18 health per second.
		if(HeliAttack && Time.timeScale > 0)
		{
			StartCoroutine(HeliFire());
			AttackTarget();
		}
		if(PlayerPrefs.GetInt("Heli2") == 1)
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
