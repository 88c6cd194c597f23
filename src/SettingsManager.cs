/// <summary>
/// PlayerPrefItems holds the PlayerPrefs key strings for ownership flags, consumable counts, best
/// score and gold. SettingsManager holds tuning values such as obstacle gravity, controller forces,
/// ad frequency divisors, the 8 and 12 second bonus durations and gold prices. All fields are
/// static and not readonly, so any code can change them at runtime.
/// </summary>
public static class PlayerPrefItems {
	public static string noads = "noads";
	public static string increase_bonus_duration = "increase_bonus_duration";
	public static string freeze_sky = "freeze_sky";
	public static string freeze_ground = "freeze_ground";
	public static string decrease_gravity = "decrease_gravity";
	public static string cannon = "cannon";
	public static string best_score = "best_score";
	public static string gold = "gold";
}

public static class SettingsManager {
	public static float NormalOstacleGravity = 0.3f;
	public static float DecreasedOstacleGravity = 0.025f;
	public static float KeyboardControllerForce = 1250f;
	public static float AccelerometerControllerForce = 3500f;
	public static int displayAdsAtCountEntranceToScene = 1; 
	public static int displayAdsAtCountPurchaseButtonClicked = 2;
	public static int displayAdsAtGameOverCount = 1; 
	public static float BonusDuration = 8f;
	public static float IncreasedBonusDuration = 12f;
	public static int freeze_Sky_Gold_Price = 300;
	public static int freeze_Ground_Gold_Price = 500;
	public static int decrease_Gravity_Gold_Price = 300;
	public static int cannon_Gold_Price = 500;
}
