// The game's scenes and prefabs, built in code as the engine would load them from the scene files,
// which are not written. Objects are named as the scripts find them; sprites are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run before any scene is loaded, because the scene builders below read the prefab
/// fields that it fills.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Templates built once by Register and taken out of the scene by Engine.Prefab. LoadLevel
	/// never destroys or wakes them, so their scripts get no Awake or Start while they are
	/// templates.
	/// </summary>
	static GameObject initializerManager, obstacle, freezeSkyObstacle, freezeGroundObstacle, decreaseGravityObstacle, cannonObstacle;
	static GameObject explosion, missile, energyBlast, bomb;

	public static void Register () {
		initializerManager = Make ("InitializerManager");
		initializerManager.tag = "Initializer";
		// All four scripts share one object. The ad managers reach PurchaseManager with
		// GetComponent on their own object, and GameServicesManager's Awake keeps the object
		// across scene loads.
		initializerManager.AddComponent<GameServicesManager> ();
		initializerManager.AddComponent<AdmobManager> ();
		initializerManager.AddComponent<AdBuddizInitManager> ();
		initializerManager.AddComponent<PurchaseManager> ();
		Engine.Prefab (initializerManager);

		// The explosion is made before the barrels, since Barrel reads this field. With a gravity
		// scale of 0 it does not fall.
		explosion = Engine.Prefab (Body ("Explosion", 0, 0, 1f, 0.3f, 0));
		explosion.AddComponent<ExplosionSelfDestroyer> ();
		obstacle = Barrel ("Obstacle");
		freezeSkyObstacle = Barrel ("Obstacle_FreezeSky");
		freezeGroundObstacle = Barrel ("Obstacle_FreezeGround");
		decreaseGravityObstacle = Barrel ("Obstacle_DecreaseGravity");
		cannonObstacle = Barrel ("Obstacle_Cannon");
		// Effect uses Make rather than Body, so these two have no collider and no sprite.
		energyBlast = Effect ("EnergyBlast");
		bomb = Effect ("Bomb");
		// The bomb must exist before this point, because the missile's CannonCollision takes the
		// bomb field as it stands now.
		missile = Engine.Prefab (Body ("Missile", 0, 0, 0.2f, 0.2f, 0));
		missile.GetComponent<Collider2D> ().isTrigger = true;
		missile.AddComponent<CannonCollision> ().whiteyBomb = bomb;

		// LoadLevel calls a builder each time its scene loads, after destroying the objects it
		// does not keep. Every load therefore builds fresh objects that still share the templates
		// above.
		Engine.RegisterScene ("MainMenu", MainMenu);
		Engine.RegisterScene ("Game", Game);
		Engine.RegisterScene ("Tutorial", Tutorial);
		Engine.RegisterScene ("Market", Market);
	}

	/// <summary>
	/// The menu's button panel starts inactive. Play's ui line lists only active objects, so the
	/// buttons appear there only once something activates the panel.
	/// </summary>
	static void MainMenu () {
		Transform canvas = Stage ();
		MainMenuManager menu = Make ("MainMenuManager").AddComponent<MainMenuManager> ();
		menu.initializerManagerPrefab = initializerManager;
		menu.loadingBackground = Make ("LoadingBackground", canvas);
		menu.loadingText = Label ("LoadingText", canvas, "Loading...").gameObject;
		menu.mainMenuElementsPanel = Panel ("MainMenuElements", canvas, false, "StartGameButton", "TutorialButton", "MarketButton", "LeaderboardButton");
	}

	/// <summary>
	/// The three managers are wired to each other and to the stick, ball and cannon through public
	/// fields. That is why they are all created before any field is set.
	/// </summary>
	static void Game () {
		Transform canvas = Stage ();
		GameObject stick = Stick ();
		GameObject ball = Ball ();
		GameObject stickBounds = Make ("StickBounds");
		// The bound sits at y -2, below the stick at y -1.
		stickBounds.transform.position = new Vector3 (0, -2, 0);
		GameObject cannon = Cannon ();
		LevelManager levelMgr = Make ("LevelManager").AddComponent<LevelManager> ();
		ObstacleManager obstacleMgr = Make ("ObstacleManager").AddComponent<ObstacleManager> ();
		GameScreenButtonManager buttonMgr = Make ("ButtonManager").AddComponent<GameScreenButtonManager> ();

		// The game panel starts active, and its level and barrel labels start at "1" and "0".
		GameObject gamePanel = Panel ("GamePanel", canvas, true, "PauseButton");
		obstacleMgr.obstacle = obstacle;
		obstacleMgr.freezeSkyObstacle = freezeSkyObstacle;
		obstacleMgr.freezeGroundObstacle = freezeGroundObstacle;
		obstacleMgr.decreaseGravityObstacle = decreaseGravityObstacle;
		obstacleMgr.cannonObstacle = cannonObstacle;
		obstacleMgr.stick = stick;
		obstacleMgr.energyBlast = energyBlast;
		obstacleMgr.buttonMgr = buttonMgr;
		obstacleMgr.levelMgr = levelMgr;
		obstacleMgr.stickBottomBound = stickBounds;
		obstacleMgr.levelText = Label ("LevelText", gamePanel.transform, "1");
		obstacleMgr.destroyedObstacleCountText = Label ("DestroyedBarrelsText", gamePanel.transform, "0");

		buttonMgr.obstacleManager = obstacleMgr;
		buttonMgr.balanceController = ball.GetComponent<BalanceController> ();
		buttonMgr.stick = stick;
		buttonMgr.cannonBall = cannon;
		// Each array holds the timer text at index 0 and the count text at index 1. For example,
		// "FreezeSky" yields the labels FreezeSkyTimer and FreezeSkyCount under FreezeSkyButton.
		Text[] freezeSky = PowerUpButton ("FreezeSky", gamePanel.transform);
		Text[] freezeGround = PowerUpButton ("FreezeGround", gamePanel.transform);
		Text[] decreaseGravity = PowerUpButton ("DecreaseGravity", gamePanel.transform);
		Text[] cannonTexts = PowerUpButton ("Cannon", gamePanel.transform);
		buttonMgr.freezeObstacleManagerCountText = freezeSky[1];
		buttonMgr.freezeObstacleManagerCountdownTimerText = freezeSky[0];
		buttonMgr.freezeStickCountText = freezeGround[1];
		buttonMgr.freezeStickCountdownTimerText = freezeGround[0];
		buttonMgr.decreaseGravityCountText = decreaseGravity[1];
		buttonMgr.decreaseGravityCountdownTimerText = decreaseGravity[0];
		buttonMgr.cannonCountText = cannonTexts[1];
		buttonMgr.cannonCoundownTimerText = cannonTexts[0];
		buttonMgr.gamePanel = gamePanel;
		// Both panels hold a MainMenuButton and a ReplayButton with the same names, and both start
		// hidden.
		buttonMgr.pausePanel = Panel ("PausePanel", canvas, false, "ContinueButton", "MainMenuButton", "ReplayButton");
		buttonMgr.scorePanel = Panel ("ScorePanel", canvas, false, "MainMenuButton", "ReplayButton");

		// GameOver sits on the ball. Its labels hang under the hidden score panel, so Play.Print
		// shows them in brackets until that panel is activated.
		GameOver gameOver = ball.AddComponent<GameOver> ();
		gameOver.obstacleMgr = obstacleMgr;
		gameOver.levelMgr = levelMgr;
		Transform scorePanel = buttonMgr.scorePanel.transform;
		gameOver.currentLevelText = Label ("LevelScoreText", scorePanel);
		gameOver.destroyedBarrelsText = Label ("BarrelsScoreText", scorePanel);
		gameOver.scoreText = Label ("ScoreText", scorePanel);
		gameOver.bestScoreText = Label ("BestScoreText", scorePanel);
		gameOver.goldText = Label ("GoldText", scorePanel);
		gameOver.gainedGoldText = Label ("GainedGoldText", scorePanel);
	}

	/// <summary>
	/// This scene reuses the stick, ball and cannon builders of the game scene, but with the
	/// tutorial's own managers.
	/// </summary>
	static void Tutorial () {
		Transform canvas = Stage ();
		GameObject stick = Stick ();
		GameObject ball = Ball ();
		GameObject cannon = Cannon ();
		TutorialObstacleManager obstacleMgr = Make ("TutorialObstacleManager").AddComponent<TutorialObstacleManager> ();
		TutorialManager tutorialMgr = Make ("TutorialManager").AddComponent<TutorialManager> ();
		obstacleMgr.obstacle = obstacle;
		obstacleMgr.stick = stick;
		obstacleMgr.energyBlast = energyBlast;
		obstacleMgr.tutorialMgr = tutorialMgr;

		tutorialMgr.obstacleManager = obstacleMgr;
		tutorialMgr.balanceController = ball.GetComponent<BalanceController> ();
		tutorialMgr.stick = stick;
		tutorialMgr.userBall = ball;
		tutorialMgr.cannonBall = cannon;
		// The bonus panel starts shown and the game panel hidden.
		tutorialMgr.bonusPanel = Panel ("BonusPanel", canvas, true, "FreezeSkyButton", "FreezeGroundButton", "DecreaseGravityButton", "CannonButton");
		tutorialMgr.explanationText = Label ("ExplanationText", tutorialMgr.bonusPanel.transform);
		tutorialMgr.gamePanel = Panel ("GamePanel", canvas, false);
		// The timers are built with no count label (index 1 is null), so only index 0 is taken.
		tutorialMgr.freezeObstacleManagerCountdownTimerText = PowerUpButton ("FreezeSky", tutorialMgr.gamePanel.transform, false)[0];
		tutorialMgr.freezeStickCountdownTimerText = PowerUpButton ("FreezeGround", tutorialMgr.gamePanel.transform, false)[0];
		tutorialMgr.decreaseGravityCountdownTimerText = PowerUpButton ("DecreaseGravity", tutorialMgr.gamePanel.transform, false)[0];
		tutorialMgr.cannonCoundownTimerText = PowerUpButton ("Cannon", tutorialMgr.gamePanel.transform, false)[0];
		tutorialMgr.balanceExplanationText = Make ("BalanceExplanation", canvas, false);
		tutorialMgr.gamePlayExplanation = Make ("GamePlayExplanation", canvas, false);
		tutorialMgr.nextButton = Make ("NextButton", canvas);
		// Screen 1 has nothing to go back to.
		tutorialMgr.backButton = Make ("BackButton", canvas, false);
		// No field holds the home button, so it can be reached only by its name.
		Make ("HomeButton", canvas);
	}

	static void Market () {
		Transform canvas = Stage ();
		MarketManager market = Make ("MarketManager").AddComponent<MarketManager> ();
		market.currentGoldText = Label ("GoldText", canvas);
		Make ("CurrentInventoryButton", canvas);
		Make ("HomeButton", canvas);

		// The store's buttons stay hidden until the store has loaded.
		market.purchaseButtonsPanel = Panel ("PurchaseButtonsPanel", canvas, true);
		Transform buttons = market.purchaseButtonsPanel.transform;
		// The out argument writes the price label straight into the market's field. For example,
		// "Noads" gives a hidden PurchaseNoadsButton with a NoadsPrice label.
		market.purchaseNoadsButton = StoreButton ("Noads", buttons, out market.noadsMoneyPriceText);
		// The two "purchased" notes start hidden beside their buttons.
		market.noadsPurchasedText = Make ("NoadsPurchasedText", buttons, false);
		market.purchaseIncBonusDurButton = StoreButton ("IncBonusDur", buttons, out market.incBonDurMoneyPriceText);
		market.bonusIncPurchasedText = Make ("BonusIncPurchasedText", buttons, false);
		market.purchaseFreezeSkyButton = StoreButton ("FreezeSky", buttons, out market.freezeSkyMoneyPriceText);
		market.purchaseFreezeGroundButton = StoreButton ("FreezeGround", buttons, out market.freezeGroundMoneyPriceText);
		market.purchaseDecreaseGravityButton = StoreButton ("DecreaseGravity", buttons, out market.decreaseGravityMoneyPriceText);
		market.purchaseCannonButton = StoreButton ("Cannon", buttons, out market.cannonMoneyPriceText);
		// Unlike the store buttons, the gold buttons start active.
		market.freezeSkyGoldPriceText = GoldButton ("FreezeSky", buttons);
		market.freezeGroundGoldPriceText = GoldButton ("FreezeGround", buttons);
		market.decreaseGravityGoldPriceText = GoldButton ("DecreaseGravity", buttons);
		market.cannonGoldPriceText = GoldButton ("Cannon", buttons);

		// The inventory, not-enough-gold and confirmation panels all start hidden.
		market.currentInventoryPanel = Panel ("CurrentInventoryPanel", canvas, false, "BackButton");
		Transform inventory = market.currentInventoryPanel.transform;
		market.currentInvetoryNoadsText = Label ("NoadsText", inventory);
		market.currentInventoryIncreaseBonusDurText = Label ("IncBonusDurText", inventory);
		market.freezeSkyCountText = Label ("FreezeSkyCount", inventory);
		market.freezeGroundCountText = Label ("FreezeGroundCount", inventory);
		market.decreaseGravityCountText = Label ("DecreaseGravityCount", inventory);
		market.cannonCountText = Label ("CannonCount", inventory);
		market.notEnoughGoldPanel = Panel ("NotEnoughGoldPanel", canvas, false, "BackButton");
		market.purchaseConfirmationWithGoldPanel = Panel ("PurchaseConfirmationPanel", canvas, false, "ConfirmButton", "BackButton");
		market.purchaseConfirmationWithGoldText = Label ("ConfirmationText", market.purchaseConfirmationWithGoldPanel.transform);
	}

	/// <summary>
	/// The camera and the background, which every scene has, and the canvas that holds its UI.
	/// </summary>
	static Transform Stage () {
		// The camera is placed at z -10, behind the sprites at z 0.
		Make ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
		// The background is 7.2 by 12.8 units.
		Sprite ("Background", 0, 0, 7.2f, 12.8f).AddComponent<ResizeSpriteToScreen> ();
		// The name must be exactly "Canvas": Play.Print leaves that object out of the root list
		// and lists its children on the ui line.
		return Make ("Canvas").transform;
	}

	static GameObject Stick () {
		// A gravity scale of 0 keeps the stick from falling. It is 4 units wide and 0.3 high.
		return Body ("Wood Stick", 0, -1, 4, 0.3f, 0);
	}

	static GameObject Ball () {
		// The gap of 0.4 from the stick's y of -1 equals the half-heights 0.25 + 0.15. With boxes
		// centred on their positions, the ball starts touching the stick's top at y -0.85.
		GameObject ball = Body ("Ball", 0, -0.6f, 0.5f, 0.5f, 1);
		ball.GetComponent<Rigidbody2D> ().mass = 20;
		ball.AddComponent<BalanceController> ();
		return ball;
	}

	static GameObject Cannon () {
		// The cannon is a root object that starts inactive, at y -4.
		GameObject cannon = Make ("Cannon", null, false);
		cannon.transform.position = new Vector3 (0, -4, 0);
		cannon.AddComponent<CannonLauncher> ().missile = missile;
		return cannon;
	}

	/// <summary>
	/// A barrel falls with a gravity scale of 1 and carries the "Obstacle" tag. The explosion must
	/// already be built when this runs.
	/// </summary>
	static GameObject Barrel (string name) {
		GameObject barrel = Engine.Prefab (Body (name, 0, 0, 0.5f, 0.5f, 1));
		barrel.tag = "Obstacle";
		barrel.AddComponent<ObstacleSelfDestroyer> ().explosionEffect = explosion;
		return barrel;
	}

	/// <summary>
	/// A particle effect with no collider; it goes after half a second.
	/// </summary>
	static GameObject Effect (string name) {
		GameObject effect = Engine.Prefab (Make (name));
		effect.AddComponent<Rigidbody2D> ().gravityScale = 0;
		effect.AddComponent<ExplosionSelfDestroyer> ();
		return effect;
	}

	/// <summary>
	/// An object made inactive here also hides its children, since the engine's object lists check
	/// activeInHierarchy.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The buttons are bare named objects with no components, children of the panel.
	/// </summary>
	static GameObject Panel (string name, Transform parent, bool active, params string[] buttons) {
		GameObject panel = Make (name, parent, active);
		foreach (string button in buttons) {
			Make (button, panel.transform);
		}
		return panel;
	}

	/// <summary>
	/// With no text given, the label starts empty.
	/// </summary>
	static Text Label (string name, Transform parent, string text = "") {
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A power-up button with its countdown text, and its count text where the game keeps one.
	/// </summary>
	static Text[] PowerUpButton (string name, Transform panel, bool counted = true) {
		Transform button = Make (name + "Button", panel).transform;
		// When counted is false, the count entry is null, not a label.
		return new Text[] { Label (name + "Timer", button), counted ? Label (name + "Count", button) : null };
	}

	/// <summary>
	/// A store button starts hidden, with its price label as a child.
	/// </summary>
	static GameObject StoreButton (string name, Transform panel, out Text price) {
		GameObject button = Make ("Purchase" + name + "Button", panel, false);
		price = Label (name + "Price", button.transform);
		return button;
	}

	/// <summary>
	/// For example, "Cannon" gives an active CannonGoldButton holding a CannonGoldPrice label. The
	/// label is what is returned, not the button.
	/// </summary>
	static Text GoldButton (string name, Transform panel) {
		return Label (name + "GoldPrice", Make (name + "GoldButton", panel).transform);
	}

	static GameObject Sprite (string name, float x, float y, float width, float height) {
		GameObject go = Make (name);
		go.transform.position = new Vector3 (x, y, 0);
		// The sprite is a blank one of the given size.
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite (width, height);
		return go;
	}

	/// <summary>
	/// The collider takes the same size as the sprite. The gravity scale is 0 for the stick,
	/// explosion and missile, and 1 for the ball and barrels.
	/// </summary>
	static GameObject Body (string name, float x, float y, float width, float height, float gravityScale) {
		GameObject go = Sprite (name, x, y, width, height);
		go.AddComponent<Rigidbody2D> ().gravityScale = gravityScale;
		go.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		return go;
	}
}
