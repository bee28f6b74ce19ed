/*
 * Plays the Game2_new scene through its buttons and messages and checks the results. It covers
 * guard switching and weapon memory, pause and resume, replay and menu, weapon cycling, zoom, held
 * fire, level counting, screenshots, damage and healing. Damage counts out of 100 and a bar shows
 * what is left as 0 to 1, so 30 damage reads 0.7.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest {
	public GameTests () : base (2) {
	}

	/// <summary>
	/// Counts hidden objects too; each shot adds one "(Clone)" object.
	/// </summary>
	static int Shots (string name) {
		return Engine.objects.Count (g => g.name == name);
	}

	[Fact]
	public void SwitchingGuardsMovesTheControlAndGivesBackEachGuardsWeapon () {
		Click ("ChangeWeapon");
		Click ("Player3");
		Assert.Equal (Get ("Player3Position").transform.position.x, Get ("PlayerControl").transform.position.x);
		Assert.True (Shown ("Player3Selected") && !Shown ("Player1Selected"));
		// The weapon is kept per guard: Player1 had chosen the launcher (1), Player3 starts on the
		// rifle (0), and returning to Player1 restores 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedWeaponOfPlayer"));
		Click ("Player1");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedWeaponOfPlayer"));
		Assert.True (Shown ("RocketLauncher") && !Shown ("Rifle"));
	}

	[Fact]
	public void PauseStopsTheAttackAndResumeOpensTheGate () {
		Engine.Run (3.5f);
		Click ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PausePanel"));
		float player1 = Bar ("Player1Bar");
		// With timeScale at 0 each frame adds no time, so no coroutine comes due and the bars
		// hold.
		Engine.Run (10);
		Click ("Resume");
		Assert.True (Shown ("OpenGate") && !Shown ("PausePanel"));
		Assert.Equal (player1, Bar ("Player1Bar"), 2);
		Assert.False (Shown ("GameOverPanel"));
	}

	[Fact]
	public void ReplayReloadsTheLevelAndMainMenuLeavesIt () {
		var before = Get ("GamePlayController");
		Click ("Replay");
		Assert.Equal ("Game2_new", Application.loadedLevelName);
		Assert.NotSame (before, Get ("GamePlayController"));
		Click ("Pause");
		Click ("MainMenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ChangeWeaponSelectsTheNextAndWraps () {
		Assert.True (Shown ("Rifle") && !Shown ("RocketLauncher"));
		Click ("ChangeWeapon");
		Assert.True (Shown ("RocketLauncher") && !Shown ("Rifle"));
		// (1 + 1) % 2 = 0 wraps back to the rifle.
		Click ("ChangeWeapon");
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedWeaponOfPlayer"));
		Assert.True (Shown ("Rifle"));
	}

	[Fact]
	public void ZoomTogglesAndAGuardSwitchTurnsItOff () {
		Click ("Zoom");
		Assert.True (Shown ("ZoomView"));
		Click ("Zoom");
		Assert.False (Shown ("ZoomView"));
		Click ("Zoom");
		Click ("Player2");
		Assert.False (Shown ("ZoomView"));
	}

	[Fact]
	public void ShootFiresWhileHeldOnly () {
		// The first shot comes within the press itself, because StartCoroutine runs Fire to its
		// first yield. The second is due 0.5 s later, so 0.9 s gives 2.
		Press ("Shoot", true);
		Assert.Equal (1, Shots ("Bullet(Clone)"));
		Engine.Run (0.9f);
		Assert.Equal (2, Shots ("Bullet(Clone)"));
		Press ("Shoot", false);
		// The new press bumps the burst counter, so the first Fire stops. This press fires once
		// and its release ends it, leaving 3.
		Press ("Shoot", true);
		Press ("Shoot", false);
		Engine.Run (2);
		Assert.Equal (3, Shots ("Bullet(Clone)"));
	}

	[Fact]
	public void NextLevelCountsUpToGame3ThenBackToTheMenu () {
		// From MyLevel 4 the next level is 5, on Game2_new. After Game3 comes the menu, and the
		// sum of 0 checks that the counter and the weapon are both back at 0.
		PlayerPrefs.SetInt ("MyLevel", 4);
		Click ("NextLevel");
		Assert.Equal (5, PlayerPrefs.GetInt ("MyLevel"));
		Assert.Equal ("Game2_new", Application.loadedLevelName);
		Click ("NextLevel");
		Assert.Equal ("Game3", Application.loadedLevelName);
		Click ("NextLevel");
		Assert.Equal ("Main Menu Scene", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedWeaponOfPlayer") + PlayerPrefs.GetInt ("MyLevel"));
	}

	[Fact]
	public void CaptureNamesEachShot () {
		var output = Output (() => {
			Click ("Capture");
			Click ("Capture");
		});
		Assert.Contains ("CaptureScreenshot Image0 at supersize 4", output);
		Assert.Contains ("CaptureScreenshot Image1 at supersize 4", output);
	}

	[Fact]
	public void DamageLowersBarsBlinksAndEndsTheGameOnce () {
		PlayerPrefs.SetInt ("Sound", 1);
		var game = Get ("GamePlayController");
		game.SendMessage ("Player2Damaged", 30f);
		Engine.Frame ();
		// Taking 30 of 100 leaves 0.7. The bar shows it after the frame, and the 0.1 s blink has
		// ended by 0.2 s.
		Assert.Equal (0.7f, Bar ("Player2Bar"));
		Assert.True (Shown ("Player2Blink/Sprite"));
		Engine.Run (0.2f);
		Assert.False (Shown ("Player2Blink/Sprite"));
		// The selected guard blinks its own indicator until below 75.
		game.SendMessage ("Player1Damaged", 30f);
		Assert.True (Shown ("Player1Blink/Sprite") && !Shown ("PlayerBlink/Sprite"));
		game.SendMessage ("Player1Damaged", 30f);
		Assert.True (Shown ("PlayerBlink/Sprite"));
		game.SendMessage ("TargetObject", 100f);
		Assert.True (Shown ("TargetBlink/Sprite"));
		// Losing the target ends the game within a second at half speed, and the gate-closing clip
		// plays only once.
		var output = Output (() => Engine.Run (1));
		Assert.True (Shown ("GameOverPanel"));
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Single (output.Split ('\n'), line => line.Contains ("GateClosing"));
	}

	[Fact]
	public void AddHealthHealsByTheAmountSentUpTo100 () {
		var game = Get ("GamePlayController");
		game.SendMessage ("Player1Damaged", 40f);
		game.SendMessage ("Player2Damaged", 5f);
		// Player1 goes from 60 to 70, read as 0.7; Player2's 95 + 10 stops at 100, read as 1.
		game.SendMessage ("AddHealth", 10f);
		Engine.Frame ();
		Assert.Equal (0.7f, Bar ("Player1Bar"), 3);
		Assert.Equal (1, Bar ("Player2Bar"));
	}
}
