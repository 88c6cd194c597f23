using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	static ObstacleManager Obstacles () {
		return Run.Find ("ObstacleManager").GetComponent<ObstacleManager> ();
	}

	/// <summary>
	/// Every object tagged Obstacle. The power-up barrels are expected to count as well, as the
	/// empty checks after tapping or shooting them show.
	/// </summary>
	static GameObject[] Barrels () {
		return Engine.Objects.Where (go => go.tag == "Obstacle").ToArray ();
	}

	[Fact]
	public void LevelRisesAndItsParametersApply () {
		Run.Menu ();
		Run.Press ("StartGame");
		Play.Act ("wait:4");
		GameObject barrel = Assert.Single (Barrels ());
		// Turns x into a lane index, since x = -2 + k * 4/7. For example k 3 gives x ≈ -0.286 and
		// lane 3. The two checks demand a whole k from 1 to 7, which puts x between about -1.43
		// and 2.
		float lane = (barrel.transform.position.x + 2) / (4f / 7);
		Assert.Equal (System.Math.Round (lane), lane, 3);
		Assert.InRange (lane, 1, 7);
		Assert.Equal (3f, barrel.GetComponent<ObstacleSelfDestroyer> ().obstacleExplosionCountdownTimer);

		// With the earlier wait:4 this makes 10, by which time the level text reads 2 and the
		// stick bound has moved to y -3.
		Play.Act ("wait:6");
		Assert.Equal ("2", Run.Text ("LevelText"));
		Assert.Equal (-3f, Run.Find ("StickBounds").transform.position.y);
		Play.Act ("wait:3.5");
		ObstacleSelfDestroyer spawned = Barrels ().Last ().GetComponent<ObstacleSelfDestroyer> ();
		Assert.Equal (2.5f, spawned.obstacleExplosionCountdownTimer);
		Assert.Equal (1.5f, spawned.explosionForce);
	}

	[Fact]
	public void LevelsPastTheTableKeepTheLastEntry () {
		Run.Menu ();
		Run.Press ("StartGame");
		Play.Act ("wait:200");
		Assert.Equal ("21", Run.Text ("LevelText"));
		Assert.Equal (-5f, Run.Find ("StickBounds").transform.position.y);
	}

	[Fact]
	public void TappedPowerUpBarrelIsCountedAndAddsToItsButton () {
		Run.Menu ();
		Run.Press ("StartGame");
		Run.Barrel ("Obstacle_FreezeSky", 0, 3);
		Play.Act ("tap:Obstacle_FreezeSky");
		Engine.Frame ();
		Assert.Empty (Barrels ());
		Assert.Equal ("1", Run.Text ("DestroyedBarrelsText"));
		Assert.Equal ("x 1", Run.Text ("FreezeSkyCount"));
		// Instantiate adds the suffix (Clone) to a copy's name, so this finds a blast made from a
		// prefab named EnergyBlast.
		Assert.True (Run.Shown ("EnergyBlast(Clone)"));
	}

	[Fact]
	public void PowerUpsUseACountAndEndAfterEightSeconds () {
		Run.Menu ();
		foreach (string item in new[] { PlayerPrefItems.freeze_sky, PlayerPrefItems.freeze_ground, PlayerPrefItems.decrease_gravity, PlayerPrefItems.cannon }) {
			PlayerPrefs.SetInt (item, 1);
		}
		Run.Press ("StartGame");
		foreach (string powerUp in new[] { "FreezeObstacleManager", "FreezeStickMovement", "DecreaseGravity", "Cannon" }) {
			Play.Act ("ButtonManager." + powerUp);
		}
		// Each press spends its count of 1: the buttons read x 0 and the freeze_ground pref drops
		// to 0. Freeze-ground makes the stick kinematic, and the cannon appears.
		Assert.Equal ("x 0", Run.Text ("FreezeSkyCount"));
		Assert.Equal ("x 0", Run.Text ("CannonCount"));
		Assert.Equal (0, PlayerPrefs.GetInt (PlayerPrefItems.freeze_ground));
		Assert.True (Run.Find ("Wood Stick").GetComponent<Rigidbody2D> ().isKinematic);
		Assert.True (Run.Shown ("Cannon"));
		// Pausing and continuing in the middle of a power-up leaves freeze-sky running, so the
		// obstacle manager stays inactive.
		Play.Act ("key:Escape");
		Play.Act ("ButtonManager.Continue");
		Assert.False (Obstacles ().isObstacleManagerActive);
		// At 7.5 of the 8 seconds no barrel has spawned and the timer already reads 0. The last
		// 0.5 clears the timer, frees the stick and hides the cannon.
		Play.Act ("wait:7.5");
		Assert.Empty (Barrels ());
		Assert.Equal ("0", Run.Text ("FreezeSkyTimer"));

		Play.Act ("wait:0.5");
		Assert.Equal ("", Run.Text ("FreezeSkyTimer"));
		Assert.False (Run.Find ("Wood Stick").GetComponent<Rigidbody2D> ().isKinematic);
		Assert.False (Run.Shown ("Cannon"));
	}

	[Fact]
	public void DecreaseGravityMakesNewBarrelsFallSlowly () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.decrease_gravity, 1);
		Run.Press ("StartGame");
		Play.Act ("ButtonManager.DecreaseGravity");
		Play.Act ("wait:4");
		Assert.Equal (SettingsManager.DecreasedOstacleGravity, Barrels ().Single ().GetComponent<Rigidbody2D> ().gravityScale);
	}

	[Fact]
	public void IncreaseBonusDurationMakesPowerUpsLastTwelveSeconds () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.freeze_sky, 1);
		PlayerPrefs.SetInt (PlayerPrefItems.increase_bonus_duration, 1);
		Run.Press ("StartGame");
		Play.Act ("ButtonManager.FreezeObstacleManager");
		Assert.Equal ("12", Run.Text ("FreezeSkyTimer"));
		Play.Act ("wait:11");
		Assert.Empty (Barrels ());
		Play.Act ("wait:1");
		Assert.Equal ("", Run.Text ("FreezeSkyTimer"));
	}

	[Fact]
	public void PowerUpDoesNothingAtACountOfZero () {
		Run.Menu ();
		Run.Press ("StartGame");
		Play.Act ("ButtonManager.Cannon");
		Assert.False (Run.Shown ("Cannon"));
		Assert.Equal ("", Run.Text ("CannonTimer"));
		Assert.Equal ("x 0", Run.Text ("CannonCount"));
	}

	[Fact]
	public void CannonHitOnAPowerUpBarrelAddsToItsButton () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.cannon, 1);
		Run.Press ("StartGame");
		Run.Barrel ("Obstacle_FreezeGround", 1, 3).GetComponent<Rigidbody2D> ().gravityScale = 0;
		Play.Act ("ButtonManager.Cannon");
		Play.Act ("wait:1.5");
		Assert.Empty (Barrels ());
		Assert.Equal ("x 1", Run.Text ("FreezeGroundCount"));
		Assert.Equal (1, PlayerPrefs.GetInt (PlayerPrefItems.freeze_ground));
		Assert.Equal ("1", Run.Text ("DestroyedBarrelsText"));
	}

	[Fact]
	public void BarrelOnTheStickExplodesAfterItsFuseAndOneBelowTheScreenGoes () {
		Run.Menu ();
		Run.Press ("StartGame");
		Run.Find ("Wood Stick").transform.eulerAngles = new Vector3 (0, 0, 10);
		ObstacleSelfDestroyer fuse = Run.Barrel ("Obstacle", 1, 0).GetComponent<ObstacleSelfDestroyer> ();
		fuse.obstacleExplosionCountdownTimer = 1;
		fuse.explosionForce = 2;
		Run.Barrel ("Obstacle", 3, 0);
		Play.Act ("wait:1.2");
		// Only one barrel is left, resting at y -0.6; Assert.Equal with a precision of 2 rounds
		// both values to two decimals.
		GameObject barrel = Assert.Single (Barrels ());
		Assert.Equal (-0.6f, barrel.transform.position.y, 2);

		// A further 0.2 removes it. The explosion clone copies the stick's 10-degree angle and
		// lies between y -0.7 (-0.85 + 0.15) and -0.6.
		Play.Act ("wait:0.2");
		Assert.Empty (Barrels ());
		GameObject blast = Run.Find ("Explosion(Clone)");
		Assert.Equal (10, blast.transform.eulerAngles.z);
		Assert.InRange (blast.transform.position.y, -0.85f + 0.15f, -0.6f);
		Play.Act ("wait:0.5");
		Assert.False (Run.Shown ("Explosion(Clone)"));
	}

	[Fact]
	public void ArrowKeysAndTiltMoveTheBallButNotWhilePaused () {
		Run.Menu ();
		Run.Press ("StartGame");
		Transform ball = Run.Find ("Ball").transform;
		Play.Act ("right:0.5");
		Assert.InRange (ball.position.x, 0.1f, 0.5f);
		Play.Act ("left:1");
		Assert.True (ball.GetComponent<Rigidbody2D> ().velocity.x < 0);
		Play.Act ("tilt:1");
		Play.Act ("wait:1");
		Assert.True (ball.GetComponent<Rigidbody2D> ().velocity.x > 0);

		Play.Act ("key:Escape");
		float x = ball.position.x;
		Play.Act ("left:1");
		Assert.Equal (x, ball.position.x);
	}

	[Fact]
	public void PauseStopsTimeAndSpawningAndContinueResumes () {
		Run.Menu ();
		Run.Press ("StartGame");
		// Output captures the console while Escape pauses the game. A numbered banner line prints,
		// the time scale drops to 0, and the continue button replaces the game panel.
		string shown = Run.Output ("key:Escape");
		Assert.Matches ("AdMob: banner [0-9]+ shown", shown);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Run.Shown ("ContinueButton"));
		Assert.False (Run.Shown ("GamePanel"));
		Play.Act ("wait:5");
		Assert.Empty (Barrels ());

		Assert.Matches ("AdMob: banner [0-9]+ hidden", Run.Output ("ButtonManager.Continue"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Run.Shown ("GamePanel"));
		Play.Act ("wait:4");
		Assert.Single (Barrels ());

		Play.Act ("key:Escape");
		Play.Act ("ButtonManager.Replay");
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Play.Act ("key:Escape");
		Play.Act ("ButtonManager.MainMenu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverShowsTheScoresAndGold () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.gold, 7);
		PlayerPrefs.SetInt (PlayerPrefItems.best_score, 1000);
		Run.Press ("StartGame");
		// The waits alone, 9 and 3, pass the 10 after which the first test sees level 2, which
		// LevelScoreText shows. The tapped barrel gives BarrelsScoreText 1, and the starting 7
		// gold plus 1 gained makes 8.
		Play.Act ("wait:9");
		Run.Barrel ("Obstacle", 1.5f, 3);
		Play.Act ("tap:Obstacle");
		string shown = Run.Output ("right:1", "wait:3");

		Assert.True (Run.Shown ("ScorePanel"));
		Assert.False (Run.Shown ("GamePanel"));
		Assert.Equal ("2", Run.Text ("LevelScoreText"));
		Assert.Equal ("1", Run.Text ("BarrelsScoreText"));
		Assert.Equal ("15", Run.Text ("ScoreText"));
		Assert.Equal ("1000", Run.Text ("BestScoreText"));
		Assert.Equal ("1", Run.Text ("GainedGoldText"));
		Assert.Equal ("8", Run.Text ("GoldText"));
		Assert.Contains ("AdBuddiz: interstitial shown", shown);
	}
}
