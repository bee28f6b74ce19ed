/*
 * Steps the Info scene's briefing through time and checks what each stage shows. Story pages p1 to
 * p4 appear one by one while the story text grows, then come the scene, game and Bravo panels with
 * their help images and go text. The runs add up: p2 at 2 s, p3 at 3.5, p4 at 4.5, ScenePanel at
 * 14.5, GamePanel at 23.5 and BravoPanel at 43.5.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BriefingTests : SceneTest {
	public BriefingTests () : base (1) {
	}

	[Fact]
	public void TheBriefingShowsGuardsStoryPanelsAndGoText () {
		Assert.True (Shown ("p1") && !Shown ("p2"));
		Assert.Equal ("W", Get ("StoryText").GetComponent<Text> ().text);
		Engine.Run (2);
		Assert.True (Shown ("p2") && !Shown ("p3"));
		Assert.Equal ("Welcome Alpha, Julie,", Get ("StoryText").GetComponent<Text> ().text);
		Engine.Run (1.5f);
		Assert.True (Shown ("p3") && !Shown ("p4"));
		Engine.Run (1);
		Assert.True (Shown ("p4"));
		Engine.Run (10);
		Assert.True (Shown ("ScenePanel") && !Shown ("StoryPanel"));
		Engine.Run (9);
		Assert.True (Shown ("GamePanel") && !Shown ("ScenePanel"));
		Assert.True (Shown ("AlphaLocation") && Shown ("JulieLocation") && Shown ("BravoLocation") && Shown ("CharlieLocation"));
		Engine.Run (20);
		Assert.True (Shown ("BravoPanel") && !Shown ("GamePanel"));
		Assert.True (Shown ("Joypad") && Shown ("FireHelp") && Shown ("ZoomHelp") && Shown ("GunChangeHelp") && Shown ("PauseHelp") && Shown ("Map") && Shown ("Red") && Shown ("Help") && Shown ("Hand"));
		Assert.Equal ("Go for it and Save Your Country. Best of Luck!", Get ("GoText").GetComponent<Text> ().text);
	}

	[Fact]
	public void GoShowsLoadingSilencesTheCameraAndLoadsTheGame () {
		Get ("Go").SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
		Assert.False (Get ("Main Camera").GetComponent<AudioSource> ().enabled);
		Assert.True (Shown ("Loading1") && Shown ("Loading2") && Shown ("Loading3") && Shown ("Loading4"));
		// Only one frame passes, so the load must already be pending; LoadLevelAsync would need
		// four frames for its progress to reach 0.9.
		Engine.Frame ();
		Assert.Equal ("Game2_new", Application.loadedLevelName);
	}
}
