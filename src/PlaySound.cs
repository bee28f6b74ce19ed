/*
 * Keeps two pairs of on/off buttons, one for sound effects and one for background music, in step
 * with PlayerPrefs. Start writes defaults on first run, shows the saved state and registers
 * MyClick on all four buttons. MyClick tells the buttons apart by GameObject name, so the four
 * names must differ.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	public AudioSource Audiosource;
	public GameObject BGMusicOn;
	public GameObject BGMusicOff;
	public GameObject soundOnButton;
	public GameObject soundOffButton;
	void Start () {
		// The AudioSource on this object replaces whatever was assigned in the inspector.
		Audiosource = transform.GetComponent<AudioSource> ();
		// Once the defaults exist, the saved Sound choice is kept and its button shown.
		if (PlayerPrefs.GetInt ("SoundSet") == 1) {
			soundOnButton.SetActive(PlayerPrefs.GetInt("Sound") == 1);
			soundOffButton.SetActive(PlayerPrefs.GetInt("Sound") != 1);
		}
		else
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("SoundSet", 1);
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("BGSound", 1);
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
		}	      
		// In the scene with build index 1, music is neither started nor are its buttons set, so
		// they keep their scene state.
		if(Application.loadedLevel!=1)
		{
			if(PlayerPrefs.GetInt("BGSound")==1)
			{
				Audiosource.Play();
				BGMusicOn.SetActive(true);
				BGMusicOff.SetActive(false);
			}
			else{
				BGMusicOn.SetActive(false);
				BGMusicOff.SetActive(true);
			}
		}
		UIEventListener.Get (soundOnButton).onClick += MyClick;
		UIEventListener.Get (soundOffButton).onClick += MyClick;
		UIEventListener.Get (BGMusicOn).onClick += MyClick;
		UIEventListener.Get (BGMusicOff).onClick += MyClick;
	}

	void MyClick (GameObject GO)
	{
		if (GO.name == BGMusicOff.name) {
			BGMusicOff.SetActive (false);
			BGMusicOn.SetActive (true);
			PlayerPrefs.SetInt ("BGSound", 1);
			Audiosource.Play ();
		} else if (GO.name == BGMusicOn.name) {
			BGMusicOn.SetActive (false);
			BGMusicOff.SetActive (true);
			PlayerPrefs.SetInt ("BGSound", 0);
			Audiosource.Stop ();
		} else if (GO.name == soundOnButton.name) {
			// The sound buttons only save the Sound key; nothing here plays or mutes effects.
			PlayerPrefs.SetInt ("Sound", 0);
			soundOnButton.SetActive (false);
			soundOffButton.SetActive (true);
		} else if (GO.name == soundOffButton.name) {
			PlayerPrefs.SetInt ("Sound", 1);
			soundOffButton.SetActive (false);
			soundOnButton.SetActive (true);
		}
	}
}
