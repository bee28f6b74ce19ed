/*
 * Runs the main menu. Both buttons call MyClick, which either starts an asynchronous scene load or
 * opens a store page. The loading flag blocks any further clicks. Update quits on Escape and fills
 * the bar while a load runs.
 */
using UnityEngine;
using System.Collections;
                         
public class MainMenuController : MonoBehaviour {
	public GameObject playButton;
	public GameObject moreGamesButton;
	public UISlider progressBar;
	public AudioSource[] audioListener;
	private AsyncOperation async;
	private bool loading;
	
	
	
	void Start()
	{
		StartCoroutine (wait ());
		Constants.SetStageAndLevelNumber();
		
		loading = false;
		progressBar.gameObject.SetActive(false);
		
		UIEventListener.Get(playButton).onClick += MyClick;
		UIEventListener.Get(moreGamesButton).onClick += MyClick;
		
		Debug.Log ("Main Menu Start");
	}
	
	void MyClick (GameObject TempGO)
	{
		if(!loading)
		{
			if(TempGO.name == playButton.name)
			{
				print("Play and show introduction");
				PlayerPrefs.SetInt("MyLevel", 0);
				
				AdsManager.Instance.ShowInterstitail();
				
				loading = true;
				progressBar.gameObject.SetActive(true);
				
				// From scene 0 this loads scene 1; from any other scene it loads scene 0.
				if(Application.loadedLevel == 0){
					async = Application.LoadLevelAsync(1);
				}
				else{
					async = Application.LoadLevelAsync(0);
				}
				
			}
			
			else if(TempGO.name == moreGamesButton.name)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
			}
		}
	}
	
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if(loading)
		{
			// Async progress stops at 0.9 until the scene activates, so this rescales it: 0.45
			// shows as 0.5.
			progressBar.sliderValue = async.progress / 0.9f;
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3);
	}
}
