/*
 * Makes this character pick a random object tagged Wave1, turn to face it each frame and keep
 * replaying a one-shot fire animation, with a sound and a brief gun light on each replay. When the
 * chosen target no longer carries the Wave1 tag it returns to searching and plays the idle
 * animation until another Wave1 object exists.
 */
using UnityEngine;
using System.Collections;

public class HelpingSoilderController : MonoBehaviour {

		public AudioClip fireClip;
		private helperMode selfMode;
		public enum helperMode
		{
				Attacking,
				Searching
		}
		private GameObject targetToAttack;
		public GameObject lightOfGun;
		// Use this for initialization
		void Start () {
				selfMode = helperMode.Searching;
		// Playing once makes IsPlaying turn false after each shot, which lets Update restart the
		// animation and fire the light and sound again.
		animation["MR_Fire_squat"].wrapMode = WrapMode.Once;
		}
		
		// Update is called once per frame
		void Update () {
				if(selfMode == helperMode.Searching)
				{
						//Search For Enemy
						GameObject[] tempEnemies = GameObject.FindGameObjectsWithTag("Wave1");
						if(tempEnemies.Length > 0)
						{
								//Change Mode To Attacking
								targetToAttack = tempEnemies[Random.Range(0,tempEnemies.Length)];
								selfMode = helperMode.Attacking;
						}
						
				} else if(selfMode == helperMode.Attacking)
				{
						//Update Position Of LookAt
						if(targetToAttack.tag == "Wave1")
						{
								transform.LookAt(targetToAttack.transform.position);
						}else{
								selfMode = helperMode.Searching;
						}
				}
		//Send Fire Message To LightGun
		if(selfMode == helperMode.Searching)
		{
			if(!animation.IsPlaying("MR_IDLE"))
			{
				animation.Play("MR_IDLE");
			}
		}else if(selfMode == helperMode.Attacking)
		{
			if(!animation.IsPlaying("MR_Fire_squat"))
			{
				LightOfGunON();
				animation.Play("MR_Fire_squat");
			}
		}
		}

		public IEnumerator LightOnForGun()
		{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			audio.PlayOneShot(fireClip);
		}
				lightOfGun.SetActive (true);
				// The light stays on for 0.02 s, about one frame at 50 frames a second.
				yield return new WaitForSeconds (0.02f);
				lightOfGun.SetActive (false);
		}
		public void LightOfGunON()
		{
				StartCoroutine (LightOnForGun ());
		}

}
