/*
 * Checks the Market scene reached from the main menu: buying packs with gold through a
 * confirmation panel, the not-enough-gold panel, store prices that appear only once the store has
 * loaded, purchases that grant only when paid, and a noads pref that silences every ad the other
 * tests print.
 */
using UnityEngine;
using Xunit;

public class MarketTests {

	[Fact]
	public void GoldBuysAPackOfTenAfterConfirmationOrShowsNotEnoughGold () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.gold, 400);
		Assert.Contains ("AdMob: interstitial shown", Run.Output ("MainMenuManager.IAPMarket"));
		Assert.Equal ("400", Run.Text ("GoldText"));
		Assert.Equal ("300 Gold", Run.Text ("FreezeSkyGoldPrice"));

		// With 400 gold and a price of 300, confirming leaves 100 gold and adds a pack of ten
		// freeze-sky uses.
		Play.Act ("MarketManager.PurchaseFreezeSkyWithGold");
		Assert.True (Run.Shown ("PurchaseConfirmationPanel"));
		Assert.Contains ("300", Run.Text ("ConfirmationText"));
		Play.Act ("MarketManager.PurchaseConfirmationWithGold");
		Assert.Equal ("100", Run.Text ("GoldText"));
		Assert.Equal (10, PlayerPrefs.GetInt (PlayerPrefItems.freeze_sky));

		// 100 gold cannot cover the cannon, so the not-enough-gold panel opens and an AdBuddiz
		// interstitial prints; neither the gold nor the cannon count changes.
		Assert.Contains ("AdBuddiz: interstitial shown", Run.Output ("MarketManager.PurchaseCannonWithGold"));
		Assert.True (Run.Shown ("NotEnoughGoldPanel"));
		Assert.Equal (100, PlayerPrefs.GetInt (PlayerPrefItems.gold));
		Assert.Equal (0, PlayerPrefs.GetInt (PlayerPrefItems.cannon));

		Play.Act ("MarketManager.CurrentIventoryButtonPressed");
		Assert.True (Run.Shown ("CurrentInventoryPanel"));
		Assert.Equal ("x 10", Run.Text ("FreezeSkyCount"));
		Play.Act ("key:Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StorePricesShowOnceLoadedAndOnlyAPaidPurchaseGrants () {
		// Menu(3) sets the store's LoadSeconds to 3 instead of the default 1, so the prices can be
		// checked both before and after loading.
		Run.Menu (3);
		Run.Press ("IAPMarket");
		Assert.False (Run.Shown ("PurchaseNoadsButton"));
		Play.Act ("wait:2");
		Assert.True (Run.Shown ("PurchaseNoadsButton"));
		Assert.Equal ("$1.99", Run.Text ("NoadsPrice"));

		Play.Act ("MarketManager.PurchaseNoAds");
		Assert.True (Run.Shown ("PurchaseNoadsButton"));
		Assert.Equal (0, PlayerPrefs.GetInt (PlayerPrefItems.noads));

		// Purchases grant only once the manager pays: no-ads then hides its button and shows the
		// purchased text, and the cannon pack adds ten.
		AndroidInAppPurchaseManager.instance.paysPurchases = true;
		Play.Act ("MarketManager.PurchaseNoAds");
		Play.Act ("MarketManager.PurchaseCannon");
		Assert.False (Run.Shown ("PurchaseNoadsButton"));
		Assert.True (Run.Shown ("NoadsPurchasedText"));
		Assert.Equal (10, PlayerPrefs.GetInt (PlayerPrefItems.cannon));
		Play.Act ("MarketManager.CurrentIventoryButtonPressed");
		Assert.Equal ("Remove Ads", Run.Text ("NoadsText"));
	}

	[Fact]
	public void RemoveAdsStopsEveryAd () {
		Run.Menu ();
		PlayerPrefs.SetInt (PlayerPrefItems.noads, 1);
		string shown = Run.Output ("MainMenuManager.Tutorial", "TutorialManager.HomeButton", "wait:1.1",
			"MainMenuManager.IAPMarket", "MarketManager.PurchaseCannonWithGold", "MarketManager.PurchaseCannonWithGold", "MarketManager.HomeButton", "wait:1.1",
			"MainMenuManager.StartGame", "key:Escape", "ButtonManager.Continue", "right:1", "wait:3");
		Assert.True (Run.Shown ("ScorePanel"));
		Assert.DoesNotContain (" shown", shown);
	}
}
