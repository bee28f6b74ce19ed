using UnityEngine;

public class Constants {
	// The menu is where a run starts, so the level counter goes back to the first level.
	public static void SetStageAndLevelNumber () {
		PlayerPrefs.SetInt ("MyLevel", 0);
	}
}
