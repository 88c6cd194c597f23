/*
 * Checks the MainMenu scene: the loading text and its timing, the buttons and Escape, the single
 * Initializer object, the leaderboard score, and the background's size.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void MenuWaitsForTheGamesServiceAndKeepsOneInitializerManager () {
		// Loads the menu by hand rather than through Run.Menu, so the scene can be seen at 0.5,
		// before Run.Menu's 1.1. The runs of 0.5 and 0.6 add up to that 1.1.
		Engine.Reset ();
		Scenes.Register ();
		Engine.LoadLevel ("MainMenu");
		Engine.Run (0.5f);
		Assert.True (Run.Shown ("LoadingText"));
		Assert.False (Run.Shown ("MainMenuElements"));

		Engine.Run (0.6f);
		Assert.False (Run.Shown ("LoadingText"));
		Assert.True (Run.Shown ("StartGameButton"));
		GameObject initializer = GameObject.FindGameObjectWithTag ("Initializer");
		Assert.Equal ("InitializerManager", initializer.name);

		Run.Press ("StartGame");
		Play.Act ("ButtonManager.MainMenu");
		Engine.Run (1.1f);
		// Single together with Same checks that going back to the menu leaves exactly one
		// initializer, the first one.
		Assert.Same (initializer, Engine.Objects.Single (go => go.tag == "Initializer"));
		Assert.True (Run.Shown ("MainMenuElements"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndEscapeQuits () {
		foreach (var (button, scene) in new[] { ("StartGame", "Game"), ("Tutorial", "Tutorial"), ("IAPMarket", "Market") }) {
			Run.Menu ();
			Run.Press (button);
			Assert.Equal (scene, Application.loadedLevelName);
		}
		Run.Menu ();
		Play.Act ("key:Escape");
		Assert.True (Engine.hasQuit);
	}

	[Fact]
	public void LeaderboardShowsTheScorePostedAtGameOver () {
		Run.Menu ();
		Run.Press ("StartGame");
		Run.ToGameOver ();
		string score = Run.Text ("ScoreText");
		Play.Act ("ButtonManager.MainMenu");
		Engine.Run (1.1f);

		string shown = Run.Output ("MainMenuManager.Leaderboard");
		Assert.Contains ("Leaderboard best_score: ", shown);
		Assert.Contains (score, shown);
	}

	[Fact]
	public void BackgroundFillsTheCameraView () {
		Run.Menu ();
		Bounds background = Run.Find ("Background").GetComponent<SpriteRenderer> ().bounds;
		Assert.Equal (10f, background.size.y, 3);
		Assert.Equal (10f / 1920 * 1080, background.size.x, 3);
	}
}
