/*
 * Plays the Game2_new scene and checks the enemies. Helicopters and tanks wear down the guards'
 * bars on a timer, and rocket hits blast them and stop their fire. It also checks that the
 * launcher's shot starts where it is told and that the helper soldier fires only while a Wave1
 * target is shown.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest {
	public EnemyTests () : base (2) {
	}

	[Fact]
	public void HelicoptersAttackAfter3SecondsAndTanksAfter5UntilGameOver () {
		// 2.9 s is 174 frames, just short of the helicopters' 3 s.
		Engine.Run (2.9f);
		Assert.Equal (1, Bar ("Player1Bar"));
		bool flashed = false;
		// The muzzle flash is checked on every frame of the next half second, as it shows only
		// briefly.
		for (int i = 0; i < 30; i++) {
			Engine.Frame ();
			flashed |= Shown ("Heli1/Muzzle");
		}
		Assert.True (flashed);
		Assert.True (Bar ("Player1Bar") < 1 && Bar ("Player2Bar") < 1);
		Assert.Equal (1, Bar ("Player4Bar"));
		Engine.Run (2);
		Assert.True (Bar ("Player4Bar") < 1);
		// No enemy aims at Player3, so its bar stays full.
		Assert.Equal (1, Bar ("Player3Bar"));
		Engine.Run (3);
		Assert.True (Shown ("GameOverPanel"));
	}

	[Fact]
	public void ARocketHitBlastsEachEnemyAndStopsItsAttack () {
		Click ("ChangeWeapon");
		Press ("Shoot", true);
		Press ("Shoot", false);
		// One press and release with the launcher selected fires one rocket, whose clone the hits
		// below use.
		Engine.Run (5.2f);
		foreach (var enemy in new[] { "Heli1", "Heli2", "Tank1", "Tank2" })
			Hit ("Rocket(Clone)", enemy);
		// The bars show a hit a frame later.
		Engine.Run (0.05f);
		float player1 = Bar ("Player1Bar"), player2 = Bar ("Player2Bar"), player4 = Bar ("Player4Bar");
		Engine.Run (1);
		Assert.Equal (new[] { player1, player2, player4 }, new[] { Bar ("Player1Bar"), Bar ("Player2Bar"), Bar ("Player4Bar") });
		Assert.True (Shown ("Heli1/Boom") && Shown ("Heli2/Boom") && Shown ("Tank1/Blast") && Shown ("Tank2/Blast"));
		Assert.True (Tank2Script.TankBlast && MyTankScript.TankBlast);
	}

	[Fact]
	public void ALauncherSpawnsItsRocketAtItsPositionAndPushesIt () {
		Click ("ChangeWeapon");
		Get ("RocketLauncher").transform.rotation = new Quaternion (0, 1, 0, 0);
		Get ("RocketLauncher/Position").transform.position = new Vector3 (1, 2, 3);
		Press ("Shoot", true);
		var rocket = Get ("Rocket(Clone)");
		Assert.Equal (new Vector3 (1, 2, 3), rocket.transform.position);
		Assert.Equal (new Quaternion (0, 1, 0, 0), rocket.transform.rotation);
		Engine.Frame ();
		// AddRelativeForce adds straight to velocity, so this is the sum of the pushes given in
		// that frame.
		Assert.Equal (new Vector3 (0, 1200, 1400), rocket.rigidbody.velocity);
	}

	[Fact]
	public void HelicoptersLogBulletHitsOnly () {
		Press ("Shoot", true);
		Assert.Contains ("Hitting Helicopter", Output (() => Hit ("Heli2", "Bullet(Clone)")));
		Assert.DoesNotContain ("Hitting Helicopter", Output (() => Hit ("Heli2", "Tank1")));
	}

	[Fact]
	public void TheHelperSoldierFiresAtAWave1EnemyAndIdlesWithoutOne () {
		var helper = Get ("HelperSoldier");
		Engine.Frame ();
		// From the origin, LookAt toward (40, 0, 60) gives a yaw of atan2(40, 60), about 0.59 rad,
		// so y is no longer 0.
		Assert.NotEqual (0, helper.transform.rotation.y);
		Assert.True (helper.GetComponent<Animation> ().IsPlaying ("MR_Fire_squat"));
		Assert.True (Shown ("HelperSoldier/GunLight"));
		PlayerPrefs.SetInt ("Sound", 1);
		Assert.Contains ("PlayOneShot Fire", Output (() => Engine.Run (1.1f)));
		// Untagging both leaves no shown Wave1 object.
		Get ("Enemy1").tag = "Untagged";
		Get ("Enemy2").tag = "Untagged";
		Engine.Run (0.1f);
		Assert.True (helper.GetComponent<Animation> ().IsPlaying ("MR_IDLE"));
	}
}
