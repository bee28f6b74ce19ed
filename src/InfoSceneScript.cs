/*
 * Runs a timed briefing. Start hides the panels and loaders, turns on the main camera's audio, and
 * then starts two coroutine chains that run side by side. One chain shows p1 to p4 at 0, 2, 3.5
 * and 4.5 seconds. The other chain types the story, shows the location markers, shows the control
 * icons one at a time, and then types the closing line. Each coroutine waits, shows something and
 * starts the next one, so those links fix the order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InfoSceneScript : MonoBehaviour {
	public GameObject p1,p2,p3,p4;
	public GameObject alphaLoc,julieLoc,bravoLoc,charlieLoc;
	public GameObject imgRed, help, imgjoypad, imgFire, imgZoom, imgGunChange, imgPause, imgMap, hand;
	public Text txtStory;
	public Text txtGo;
	private string storyText, goText;
	public GameObject storypanel, scenePanel, gamePanel, bravoPanel;
	public GameObject loading, loading2, loading3, loading4;

	/// <summary>
	/// Later steps only switch objects on or swap one panel for the next, so these SetActive calls
	/// set the starting layout.
	/// </summary>
	void Start(){
		storypanel.SetActive (true);
		scenePanel.SetActive (false);
		gamePanel.SetActive (false);
		bravoPanel.SetActive (false);
		loading.SetActive (false);
		loading2.SetActive (false);
		loading3.SetActive (false);
		loading4.SetActive (false);
		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = true;
		p1.SetActive (true);
		// This chain runs while TypeText is still typing, so the p objects appear during the story
		// text.
		StartCoroutine (waitP2 ());
		storyText = "Welcome Alpha, Julie, Bravo, Charlie...\n I am sending you all on a mission. Listen Carefully!!!";
		// TypeText reads storyText once, when its foreach begins, so the assignment above must
		// come first.
		StartCoroutine (TypeText ());
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator waitP2(){
		yield return new WaitForSeconds(2);
		p2.SetActive (true);
		StartCoroutine (waitP3 ());
	}

	IEnumerator waitP3(){
		yield return new WaitForSeconds (1.5f);
		p3.SetActive (true);
		StartCoroutine (waitP4 ());
	}

	IEnumerator waitP4(){
		yield return new WaitForSeconds (1);
		p4.SetActive (true);
	}

	/// <summary>
	/// Each letter is added after whatever txtStory already holds, one every 0.1 seconds, so a
	/// 40-letter string takes 4 seconds before the panel switch.
	/// </summary>
	IEnumerator TypeText() {
		foreach(char letter in storyText) {
			txtStory.text += letter;
			yield return new WaitForSeconds(0.1f);
		}
		// The scene panel appears only after the last letter. The four markers then follow at
		// 2-second steps, 8 seconds in all before waitGamePanel.
		storypanel.SetActive (false);
		scenePanel.SetActive (true);
		StartCoroutine (waitAlpha ());
	}

	IEnumerator waitAlpha(){
		yield return new WaitForSeconds (2);
		alphaLoc.SetActive (true);
		StartCoroutine (waitJulie ());
	}

	IEnumerator waitJulie(){
		yield return new WaitForSeconds (2);
		julieLoc.SetActive (true);
		StartCoroutine (waitBravo ());
	}

	IEnumerator waitBravo(){
		yield return new WaitForSeconds (2);
		bravoLoc.SetActive (true);
		StartCoroutine (waitCharlie ());
	}

	IEnumerator waitCharlie(){
		yield return new WaitForSeconds (2);
		charlieLoc.SetActive (true);
		StartCoroutine (waitGamePanel ());
	}
	IEnumerator waitGamePanel(){
		yield return new WaitForSeconds (1);
		scenePanel.SetActive (false);
		gamePanel.SetActive (true);
		StartCoroutine (waitPad());
	}

	/// <summary>
	/// The control icons appear 1.5 seconds apart, from the joypad to the map.
	/// </summary>
	IEnumerator waitPad(){
		yield return new WaitForSeconds (1.5f);
		imgjoypad.SetActive (true);
		StartCoroutine (waitFire());
	}

	IEnumerator waitFire(){
		yield return new WaitForSeconds (1.5f);
		imgFire.SetActive (true);
		StartCoroutine (waitZoom());
	}

	IEnumerator waitZoom(){
		yield return new WaitForSeconds (1.5f);
		imgZoom.SetActive (true);
		StartCoroutine (waitChangeGun());
	}

	IEnumerator waitChangeGun(){
		yield return new WaitForSeconds (1.5f);
		imgGunChange.SetActive (true);
		StartCoroutine (waitPause());
	}

	IEnumerator waitPause(){
		yield return new WaitForSeconds (1.5f);
		imgPause.SetActive (true);
		StartCoroutine (waitMap());
	}

	IEnumerator waitMap(){
		yield return new WaitForSeconds (1.5f);
		imgMap.SetActive (true);
		StartCoroutine (waitRed ());
	}

	IEnumerator waitRed(){
		yield return new WaitForSeconds (2);
		imgRed.SetActive (true);
		help.SetActive (true);
		StartCoroutine (waitHand());
	}

	IEnumerator waitHand(){
		yield return new WaitForSeconds (1.5f);
		hand.SetActive (true);
		StartCoroutine (waitPanel());
	}

	IEnumerator waitPanel(){
		yield return new WaitForSeconds (1);
		gamePanel.SetActive (false);
		bravoPanel.SetActive (true);
		// Must be set before Typing starts, because Typing reads goText when it begins.
		goText = "Go for it and Save Your Country. Best of Luck!";
		StartCoroutine (Typing());
	}

	/// <summary>
	/// Unlike TypeText, this coroutine starts nothing when it finishes, so leaving the scene
	/// depends on btnGo.
	/// </summary>
	IEnumerator Typing() {
		foreach(char letter in goText) {
			txtGo.text += letter;
			yield return new WaitForSeconds(0.1f);
		}
		
	}

	/// <summary>
	/// Turns the camera audio off, shows all four loading objects, and then replaces this scene
	/// with Game2_new.
	/// </summary>
	public void btnGo(){
		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;
		loading.SetActive (true);
		loading2.SetActive (true);
		loading3.SetActive (true);
		loading4.SetActive (true);
		Application.LoadLevel ("Game2_new");
	}

}
