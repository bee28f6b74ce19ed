/*
 * Drives the menu scene, level 0, through the engine harness by clicking named buttons and then
 * checking PlayerPrefs keys, which objects are active, the progress slider, console output and the
 * loaded level. The base constructor clears prefs and runs one frame before each test body, so
 * every test starts from the values the scene's first frame writes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	public MenuTests () : base (0) {
	}

	[Fact]
	public void PlayShowsTheProgressBarAndLoadsTheBriefing () {
		// MyLevel is set to 3 first, so the check that it reads 0 after Play shows the click
		// resets it.
		PlayerPrefs.SetInt ("MyLevel", 3);
		Assert.False (Shown ("ProgressBar"));
		Click ("Play");
		Assert.Equal (0, PlayerPrefs.GetInt ("MyLevel"));
		Assert.True (Shown ("ProgressBar"));
		// The bar only passes 0.3 after one more frame, and the load finishes within the 0.05
		// given to Run.
		Engine.Frame ();
		Assert.True (Bar ("ProgressBar") > 0.3f);
		Engine.Run (0.05f);
		Assert.Equal ("Info Scene", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheStoreUntilALoadStarts () {
		// Output captures what the click writes to Console, and the store link is expected to
		// appear there as an OpenURL line.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Games", Output (() => Click ("MoreGames")));
		// Once Play has started a load, a MoreGames click writes no OpenURL at all.
		Click ("Play");
		Assert.DoesNotContain ("OpenURL", Output (() => Click ("MoreGames")));
	}

	[Fact]
	public void EscapeQuits () {
		Assert.False (Engine.quit);
		Engine.Hold (KeyCode.Escape);
		// Holding Escape is not enough on its own; the quit flag only flips after the next frame.
		Engine.Frame ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SoundAndMusicButtonsToggleTheirSettings () {
		// Both keys read 1 even though all prefs were deleted, so the scene's first frame writes
		// them.
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundSet"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BGSound"));
		Assert.True (Get ("Main Camera").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Shown ("SoundOn") && !Shown ("SoundOff"));
		Click ("SoundOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("SoundOff") && !Shown ("SoundOn"));
		Click ("SoundOff");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("SoundOn") && !Shown ("SoundOff"));
		// The music toggle also stops and restarts the camera's AudioSource, not just the stored
		// key.
		Click ("MusicOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("BGSound"));
		Assert.False (Get ("Main Camera").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Shown ("MusicOff") && !Shown ("MusicOn"));
		Click ("MusicOff");
		Assert.Equal (1, PlayerPrefs.GetInt ("BGSound"));
		Assert.True (Get ("Main Camera").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TheSoundChoiceSurvivesASceneStart () {
		Scenes.Load (0);
		Engine.Frame ();
		Assert.True (Shown ("SoundOn") && !Shown ("SoundOff"));
		Click ("SoundOn");
		// Loading level 1 and running a frame checks that the briefing shows SoundOff from the
		// saved choice.
		Scenes.Load (1);
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("SoundOff") && !Shown ("SoundOn"));
		// Music is left alone in the briefing.
		Assert.False (Get ("Main Camera").GetComponent<AudioSource> ().isPlaying);
	}
}
