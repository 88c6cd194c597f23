/*
 * Walks the Tutorial scene: the ad on entry, the explanation texts, the next and back buttons
 * across its screens, tapping a spawned barrel, and practice power-ups with eight-second timers.
 */
using UnityEngine;
using Xunit;

public class TutorialTests {

	[Fact]
	public void NextAndBackStepThroughTheScreensAndBarrelsCanBeTapped () {
		Run.Menu ();
		Assert.Contains ("AdMob: interstitial shown", Run.Output ("MainMenuManager.Tutorial"));
		Assert.True (Run.Shown ("BonusPanel"));
		Assert.StartsWith ("S sign", Run.Text ("ExplanationText"));
		Assert.False (Run.Shown ("BackButton"));
		Play.Act ("TutorialManager.CannonExplanation");
		Assert.StartsWith ("C sign", Run.Text ("ExplanationText"));

		// There are three screens in order: bonus; balance, with the ball and a back button; and
		// game play, with the game panel and no next button.
		Play.Act ("TutorialManager.NextButton");
		Assert.True (Run.Shown ("BalanceExplanation"));
		Assert.True (Run.Shown ("Ball"));
		Assert.True (Run.Shown ("BackButton"));
		Play.Act ("TutorialManager.NextButton");
		Assert.True (Run.Shown ("GamePlayExplanation"));
		Assert.True (Run.Shown ("GamePanel"));
		Assert.False (Run.Shown ("NextButton"));
		Play.Act ("TutorialManager.BacktButton");
		Play.Act ("TutorialManager.BacktButton");
		Assert.True (Run.Shown ("BonusPanel"));
		Assert.False (Run.Shown ("Ball"));
		Assert.False (Run.Shown ("BackButton"));

		Play.Act ("TutorialManager.NextButton");
		Play.Act ("wait:4");
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Obstacle"));
		Play.Act ("tap:Obstacle");
		Engine.Frame ();
		Assert.Null (GameObject.FindGameObjectWithTag ("Obstacle"));
		Play.Act ("TutorialManager.HomeButton");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PracticeBonusesRunForEightSeconds () {
		Run.Menu ();
		Run.Press ("Tutorial");
		Play.Act ("TutorialManager.FreezeStickMovement");
		Play.Act ("TutorialManager.Cannon");
		Assert.True (Run.Find ("Wood Stick").GetComponent<Rigidbody2D> ().isKinematic);
		Assert.True (Run.Shown ("Cannon"));
		// No count pref is set here, yet the practice timer starts at 8, and both effects end
		// after wait:8.
		Assert.Equal ("8", Run.Text ("CannonTimer"));
		Play.Act ("wait:8");
		Assert.False (Run.Find ("Wood Stick").GetComponent<Rigidbody2D> ().isKinematic);
		Assert.False (Run.Shown ("Cannon"));
		Assert.Equal ("", Run.Text ("CannonTimer"));
	}
}
