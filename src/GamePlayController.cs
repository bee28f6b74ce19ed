/*
 * Runs one level's HUD and win/lose rules for four guard positions and a target. Start resets the
 * five health values to 100 and the time scale, places the controlled object at the first
 * position, and hooks the buttons to MyClick and the shoot button to MyPress. Those handlers
 * switch guards, pause, reload scenes, save screenshots and forward weapon commands by SendMessage
 * to the object tagged WeaponManager. Enemy scripts lower health through the PlayerNDamaged and
 * TargetObject messages, and Update copies health into the bars and ends the level when any value
 * reaches zero.
 */
using UnityEngine;
using System.Collections;

public class GamePlayController : MonoBehaviour {
		/// <summary>
		/// MyClick tells buttons apart only by GameObject name, so each listed button needs a name
		/// no other button shares; the first matching branch wins.
		/// </summary>
		public GameObject pauseButton;
		public GameObject resumeButton;
		public GameObject replayButton;
		public GameObject mainMenuButton;
		public GameObject winPanel;
		public GameObject pausePanel;

		/// <summary>
		/// Moved and rotated to the selected guard's position on each switch; Update writes its
		/// rotation back to that position.
		/// </summary>
		public GameObject playerControlObject;
		public GameObject changeWeaponButton;
		public GameObject shootButton;
		public GameObject zoomButton;
		public GameObject openGateObject;



		public GameObject player1Button;
		public GameObject player2Button;
		public GameObject player3Button;
		public GameObject player4Button;



	/// <summary>
	/// Indices 0 to 3 blink for the matching guard and index 4 for the target, so at least five
	/// entries are needed.
	/// </summary>
	public GameObject[] blinkObject;
	public GameObject mainMenuFromLosePanel;
		public GameObject mainMenuFromLevelUp;
		public GameObject nextLevelButton;
	public GameObject retryLevelButton;
	public UISlider player1DamageBar;
	public UISlider player2DamageBar;
	public UISlider player3DamageBar;
	public UISlider player4DamageBar;
	public UISlider TargetObjectDamageBar;

	public GameObject gameOverPanel;
	public GameObject[] selectedPlayerSprites;
	/// <summary>
	/// Indexed by selectedPlayer, 0 to 3, so at least four entries are needed.
	/// </summary>
	public GameObject[] playerPositions;
	/// <summary>
	/// Assigned in Start from the object tagged WeaponManager; weapon, zoom and shoot commands go
	/// to it with DontRequireReceiver, so a missing handler method raises no error.
	/// </summary>
	public GameObject tempForReferenceGO;
	//PlayerHealth
	float player1Health;
	/// <summary>
	/// Health runs down from 100; damage subtracts with no floor, so values can go negative, and
	/// only AddHealth caps them at 100.
	/// </summary>
	float player2Health;
	float player3Health;
	float player4Health;
	float TargetHealth;
	/// <summary>
	/// Last weapon index each guard held, taken from the SelectedWeaponOfPlayer preference when
	/// switching away and sent back when that guard is picked again.
	/// </summary>
	public int[] playersWeaponsOnLast;
	bool GameOver;
	int selectedPlayer;

	// Use this for initialization
	void Start (){
			playersWeaponsOnLast = new int[4];
			playersWeaponsOnLast[0] = 0;
			playersWeaponsOnLast[1] = 0;
			playersWeaponsOnLast[2] = 0;
			playersWeaponsOnLast[3] = 0;
		GameOver = false;
		player1Health = 100;
		player2Health = 100;
		player3Health = 100;
		player4Health = 100;
		TargetHealth = 100;
		Time.timeScale = 1;
		pausePanel.SetActive (false);
		winPanel.SetActive (false);
		playerControlObject.transform.position = playerPositions[0].transform.position;
		selectedPlayer = 0;
		for(int i = 0; i< selectedPlayerSprites.Length ; i++)
		{
			if(i == selectedPlayer)
			{
				selectedPlayerSprites[i].SetActive(true);
			} else {
				selectedPlayerSprites[i].SetActive(false);
			}
		}

		tempForReferenceGO = GameObject.FindGameObjectWithTag ("WeaponManager");
		// Each listed button sends clicks to MyClick; the shoot button uses onPress instead
		// because it reports both press and release, which MyPress turns into start and stop
		// shooting.
		foreach(GameObject button in new GameObject[] {pauseButton, resumeButton, replayButton, mainMenuButton, changeWeaponButton, zoomButton, player1Button, player2Button, player3Button, player4Button, mainMenuFromLosePanel, mainMenuFromLevelUp, nextLevelButton, retryLevelButton, ImageCaptureButton})
			UIEventListener.Get(button).onClick += MyClick;
		UIEventListener.Get(shootButton).onPress += MyPress;
	}

	public GameObject[] playerUnderAttackSprite;
		public AudioClip gateClosingSound;
		public GameObject ImageCaptureButton;
		public AudioSource[] audioListener;

		/// <summary>
		/// Static, but reloaded from the ImageCounter preference before each capture, so the saved
		/// value is what counts.
		/// </summary>
		private static int imageCounter =0;
	
	void MyClick(GameObject tempGO)
	{
				if(tempGO.name == player1Button.name)
				{
						// Order matters: the outgoing guard's weapon is stored while
						// selectedPlayer still holds the old index, then the new index's saved
						// weapon is sent. Example: index 0 holds weapon 2 and the third guard
						// button is clicked, so playersWeaponsOnLast[0] becomes 2 and
						// playersWeaponsOnLast[2], 0 at start, is sent.
						tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
						playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
						selectedPlayer = 0;
						tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
						playerControlObject.transform.position = playerPositions[0].transform.position;
						playerControlObject.transform.rotation = playerPositions[0].transform.rotation;
							for(int i = 0; i< selectedPlayerSprites.Length ; i++)
							{
							if(i == selectedPlayer)
							{
								selectedPlayerSprites[i].SetActive(true);
							} else {
								selectedPlayerSprites[i].SetActive(false);
							}
							}
				}
			else if(tempGO.name == player2Button.name)
				{
								// Same switch sequence as the first guard, using index 1.
								tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
								playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
								selectedPlayer = 1;
								tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
								playerControlObject.transform.position = playerPositions[1].transform.position;
								playerControlObject.transform.rotation = playerPositions[1].transform.rotation;
							for(int i = 0; i< selectedPlayerSprites.Length ; i++)
							{
								if(i == selectedPlayer)
								{
									selectedPlayerSprites[i].SetActive(true);
								} else {
									selectedPlayerSprites[i].SetActive(false);
								}
							}
		}
		else if(tempGO.name == player3Button.name)
				{
								// Same switch sequence, using index 2.
								tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
								playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
								selectedPlayer = 2;
								tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
								playerControlObject.transform.position = playerPositions[2].transform.position;
								playerControlObject.transform.rotation = playerPositions[2].transform.rotation;
			for(int i = 0; i< selectedPlayerSprites.Length ; i++)
			{
				if(i == selectedPlayer)
				{
					selectedPlayerSprites[i].SetActive(true);
				} else {
					selectedPlayerSprites[i].SetActive(false);
				}
			}
		}
		else if(tempGO.name == player4Button.name)
				{
						// Same switch sequence, using index 3.
						tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
						playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
						selectedPlayer = 3;
						tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
						playerControlObject.transform.position = playerPositions[3].transform.position;
						playerControlObject.transform.rotation = playerPositions[3].transform.rotation;
							for(int i = 0; i< selectedPlayerSprites.Length ; i++)
							{
							if(i == selectedPlayer)
							{
								selectedPlayerSprites[i].SetActive(true);
							} else {
								selectedPlayerSprites[i].SetActive(false);
							}
							}
		}
		else if(tempGO.name == pauseButton.name)
				{
				Debug.Log("Pause Button Ad");
						// Pause stops game time; the enemies hold their fire until resume.
						Time.timeScale = 0;
						// The sound plays only when the Sound preference is 1; GetInt returns 0
						// for a missing key, so sound stays off until something stores 1.
						if(PlayerPrefs.GetInt("Sound") == 1)
						{
								audio.PlayOneShot(gateClosingSound);
						}
						pausePanel.SetActive(true);
				}
		else if(tempGO.name == resumeButton.name)
				{
						Time.timeScale = 1;
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
								audio.PlayOneShot(gateClosingSound);
		}
						openGateObject.SetActive(true);
						pausePanel.SetActive(false);
				}
		else if(tempGO.name == replayButton.name)
				{
						// Reloads the current scene by index; Start then restores health, time
						// scale and panels.
						Application.LoadLevel(Application.loadedLevel);
				}
		else if(tempGO.name == mainMenuButton.name)
				{
						// The time scale is reset first because it would otherwise carry a pause
						// or game-over value into scene 0.
						Time.timeScale = 1;
						Application.LoadLevel(0);
			StartCoroutine(Load());
				}
		else if(tempGO.name == changeWeaponButton.name)
				{
				tempForReferenceGO.SendMessage("ChangeWeapon",SendMessageOptions.DontRequireReceiver);
				}
		else if(tempGO.name == zoomButton.name)
				{
						tempForReferenceGO.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
				}
				else if(tempGO.name == nextLevelButton.name)
				{

						// MyLevel is raised by one, then checked: reaching 7 erases every
						// preference, including Sound, ImageCounter and MyLevel, and opens the
						// main menu scene; reaching 6 loads Game3; any other value reloads the
						// current scene by name. Example: MyLevel 5 becomes 6 and Game3 loads.
						PlayerPrefs.SetInt("MyLevel",PlayerPrefs.GetInt("MyLevel") + 1);
						if(PlayerPrefs.GetInt("MyLevel") == 7)
						{
								PlayerPrefs.DeleteAll();
								Application.LoadLevel("Main Menu Scene");
						}
						else if(PlayerPrefs.GetInt("MyLevel") == 6)
						{
								Application.LoadLevel("Game3");
						}else{
								Application.LoadLevel(Application.loadedLevelName);
						}
				}
				else if(tempGO.name == ImageCaptureButton.name)
				{
						// Supersize 4 renders the shot at four times screen resolution; the
						// counter is saved, so a later app run does not overwrite older files.
						imageCounter = PlayerPrefs.GetInt("ImageCounter");
						// The file name is Image plus the counter with no extension, so a counter
						// of 3 writes Image3.
						Application.CaptureScreenshot("Image"+imageCounter,4);
						imageCounter++;
						PlayerPrefs.SetInt("ImageCounter",imageCounter);
						
				}
	}
	
	/// <summary>
	/// Receives true on press and false on release, so Shoot and StopShoot bracket the time the
	/// shoot button is held.
	/// </summary>
	void MyPress(GameObject tempGO,bool ispressed)
	{
		if(ispressed)
		{
			if(tempGO.name == shootButton.name)
			{
				tempForReferenceGO.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
			}
		}else{
			if(tempGO.name == shootButton.name)
			{
				tempForReferenceGO.SendMessage("StopShoot",SendMessageOptions.DontRequireReceiver);
			}
		}
		Debug.Log("Is Pressed"+ispressed);
	}

	/// <summary>
	/// Flashes for whichever guard is selected once that guard's health is below 75.
	/// </summary>
	public GameObject blinkPlayer;
	/// <summary>
	/// The blink check uses health before this hit: at 75.1 with 0.3 damage blinkObject[0] flashes
	/// and health drops to 74.8, so the next hit flashes blinkPlayer if this guard is selected. An
	/// unselected guard's hit flashes blinkObject[0].
	/// </summary>
	void Player1Damaged(float damage)
		{
		if(selectedPlayer == 0)
		{
			if(player1Health < 75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}else{
				blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
		} else {
			blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		}

				// No lower bound; Update treats zero or below as a loss.
				player1Health = player1Health - damage;
		}
		/// <summary>
		/// Same rule as Player1Damaged, for index 1.
		/// </summary>
		void Player2Damaged(float damage)
		{

		if(selectedPlayer == 1)
		{
			if(player2Health < 75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}else{
				blinkObject[1].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
		} else {
			blinkObject[1].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		}

				player2Health = player2Health - damage;
		}
		/// <summary>
		/// Same rule as Player1Damaged, for index 2.
		/// </summary>
		void Player3Damaged(float damage)
		{
		if(selectedPlayer == 2)
		{
			if(player3Health < 75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}else{
				blinkObject[2].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
		} else {
			blinkObject[2].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		}

				player3Health = player3Health - damage;
		}
		/// <summary>
		/// Same rule as Player1Damaged, for index 3.
		/// </summary>
		void Player4Damaged(float damage)
		{
		
		if(selectedPlayer == 3)
		{
			if(player4Health < 75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}else{
				blinkObject[3].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
		} else {
			blinkObject[3].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		}

				player4Health = player4Health - damage;} 

		/// <summary>
		/// Target damage flashes blinkObject[4] whatever guard is selected.
		/// </summary>
		void TargetObject(float damage)
		{
				blinkObject[4].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				TargetHealth = TargetHealth - damage;
		}
		
		// Update is called once per frame
		void Update ()
	{
				// Runs only at a time scale of exactly 1, so paused (0) and game-over (0.5) frames
				// skip the bars, the loss check and the rotation copy.
				if(Time.timeScale == 1)
				{

					// Writes the view's rotation back to the selected position, so switching away
					// and back restores where that guard faced, since MyClick copies the
					// position's rotation.
					playerPositions[selectedPlayer].transform.rotation = playerControlObject.transform.rotation;
				//Update HealthBars
				player1DamageBar.sliderValue = player1Health/100;
				player2DamageBar.sliderValue = player2Health/100;
				player3DamageBar.sliderValue = player3Health/100;
				player4DamageBar.sliderValue = player4Health/100;
				TargetObjectDamageBar.sliderValue = TargetHealth/100;
				//Check for lose
				if(player1Health <= 0 || player2Health <= 0 || player3Health <= 0 || player4Health <= 0 || TargetHealth <= 0)
				{
						//GameOver
						if(!GameOver)
						{
								if(PlayerPrefs.GetInt("Sound") == 1)
								{
										audio.PlayOneShot(gateClosingSound);
								}
								gameOverPanel.SetActive(true);
								Debug.Log("Game Ober Ad");
								//Game Over Panel Activate 
						}
								// Game over halves the time scale; since this block needs a scale
								// of 1, it runs only on the first frame of the loss.
								Time.timeScale = 0.5f;
								GameOver = true;
				}

		}
	}

		/// <summary>
		/// Heals the four guards and the target by the amount sent, each capped at 100.
		/// </summary>
		void AddHealth(float health)
		{
				
				// Nothing checks the sign of the amount, so a negative value lowers health.
				// Example: 90 plus 25 is 115, which is cut to 100.
				player1Health = player1Health + health;
				if (player1Health > 100) 
						player1Health = 100;
				player2Health = player2Health + health;
				if (player2Health > 100) 
						player2Health = 100;
				player3Health = player3Health + health;
				if (player3Health > 100) 
						player3Health = 100;
				player4Health = player4Health + health;
				if (player4Health > 100) 
						player4Health = 100;
				TargetHealth = TargetHealth + health;
				if (TargetHealth > 100) 
						TargetHealth = 100;
		}
		public GameObject ourAds;
	/// <summary>
	/// Sets the handheld activity indicator to the small Android style, then waits five seconds
	/// with nothing after the wait.
	/// </summary>
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		yield return new WaitForSeconds(5f);
	}



}
