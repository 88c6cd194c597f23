/*
 * Runs the shop scene: it shows owned items and prices, sells items for real money through the
 * shared PurchaseManager and for saved gold through a two-step confirm flow, and counts scene
 * entries and purchase clicks in PlayerPrefs to show ads. Start wires up components from the
 * InitializerManager object, and Update polls until the purchase service is ready, then fills
 * store prices and reveals buttons once. Gold buys pass through a PurchaseXWithGold method, which
 * checks the balance and records the chosen item, then PurchaseConfirmationWithGold, which charges
 * and grants ten units. Gold, item counts and ownership flags all live in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


public class MarketManager : MonoBehaviour {
    
    public GameObject currentInventoryPanel;
    public GameObject purchaseButtonsPanel;
    public GameObject notEnoughGoldPanel;
    public GameObject purchaseConfirmationWithGoldPanel;
    
    public GameObject purchaseNoadsButton;
    public GameObject purchaseIncBonusDurButton;
    public GameObject purchaseFreezeSkyButton;
    public GameObject purchaseFreezeGroundButton;
    public GameObject purchaseDecreaseGravityButton;
    public GameObject purchaseCannonButton;
    public GameObject noadsPurchasedText;
    public GameObject bonusIncPurchasedText;
    
    public Text noadsMoneyPriceText;
    public Text incBonDurMoneyPriceText;
    
    public Text freezeSkyMoneyPriceText;
    public Text freezeSkyGoldPriceText;
    
    public Text freezeGroundMoneyPriceText;
    public Text freezeGroundGoldPriceText;
    
    public Text decreaseGravityMoneyPriceText;
    public Text decreaseGravityGoldPriceText;
    
    public Text cannonMoneyPriceText;
    public Text cannonGoldPriceText;
    
    public Text currentInvetoryNoadsText;
    public Text currentInventoryIncreaseBonusDurText;
    public Text freezeSkyCountText;
    public Text freezeGroundCountText;
    public Text decreaseGravityCountText;
    public Text cannonCountText;

    public Text purchaseConfirmationWithGoldText;
    public Text currentGoldText;

    /// <summary>
    /// Cached copies of the PlayerPrefs item counts, refreshed by CheckCurrentInventroyStatus;
    /// PlayerPrefs stays the source of truth.
    /// </summary>
    private int freezeSkyCount;
    private int freezeGroundCount;
    private int decreaseGravityCount;
    private int cannonCount;

    private bool isNoAdsPurchased;
    private bool isIncreaseBonusDurationPurchased;

    /// <summary>
    /// currentGold is re-read from PlayerPrefs before each check or deduction;
    /// selectedItemFromPurchaseWıthGold carries the item picked in a PurchaseXWithGold call over to
    /// PurchaseConfirmationWithGold.
    /// </summary>
    private int currentGold;
    private int neededGoldForItem;
    private Items selectedItemFromPurchaseWıthGold;

    private PurchaseManager purchaseMgr;

    /** Set isMarketInited flag as true and check products prices after market is inited.
     * ***/
    private bool isMarketInited;

    /// <summary>
    /// Running counters persisted in PlayerPrefs and only mirrored here while the ad cadence is
    /// computed.
    /// </summary>
    private int sceneEntranceCount;
    private int pruchaseButtonClickedCount;
    private AdmobManager admobMgr;
    private AdBuddizInitManager adbuddizInitMgr; 
    
    void Start () {
        // admobMgr must be set before GetSceneEntranceCount, which may show an interstitial, and
        // purchaseMgr before CheckPowerUpStatus, whose ownership checks query it when the saved
        // flag is not 1.
        admobMgr = GameObject.Find("InitializerManager").GetComponent<AdmobManager>();
        adbuddizInitMgr = GameObject.Find("InitializerManager").GetComponent<AdBuddizInitManager>();
        GetSceneEntranceCount();
        purchaseMgr = (PurchaseManager)GameObject.Find("InitializerManager").GetComponent<PurchaseManager>();
        // Starts on the purchase buttons panel; gold prices can be filled now because they come
        // from static settings, while store prices wait for Update.
        ShowPanel(Panels.purchaseButtons);
        CheckPowerUpStatus();
        CheckCurrentInventroyStatus();
        UpdateGoldText();
        SetItemGoldText();
    }
    
    void Update () {

        if(Input.GetKey(KeyCode.Escape)){
            Application.LoadLevel("MainMenu");
        }

        // The store inventory is read only after purchaseMgr reports ready, and isMarketInited
        // keeps the price fill from running again on later frames.
        if(!isMarketInited && purchaseMgr.isInited()){
            CheckAndSetProductsPrices();
            ShowPurchaseButtons();
            isMarketInited = true;
        }
        // Runs every frame so a real-money purchase completing while the scene is open swaps its
        // button for the purchased label without a reload.
        CheckPowerUpStatus();
    }
    
    /// <summary>
    /// Only hides buttons for owned upgrades and never re-shows them, so ShowPurchaseButtons must
    /// activate all buttons first and call this afterwards.
    /// </summary>
    public void CheckPowerUpStatus(){
        isNoAdsPurchased = IsNoAdsPuchased();
        isIncreaseBonusDurationPurchased = IsIncreaseBonusDurationPurchased();
        
        if(isNoAdsPurchased){
            purchaseNoadsButton.SetActive(false);
            noadsPurchasedText.SetActive(true);
        }
        
        if(isIncreaseBonusDurationPurchased){
            purchaseIncBonusDurButton.SetActive(false);
            bonusIncPurchasedText.SetActive(true);
        }
    }

    /// <summary>
    /// Reads counts and ownership from storage into the inventory labels, e.g. a stored freeze_sky
    /// of 20 shows as "x 20"; an owned upgrade shows its name and an unowned one leaves its label
    /// empty.
    /// </summary>
    public void CheckCurrentInventroyStatus(){

        freezeSkyCount = GetFreezeSkyCount();
        freezeGroundCount = GetFreezeGroundCount();
        decreaseGravityCount = GetDecreaseGravityCount();
        cannonCount = GetCannonCount();

        isNoAdsPurchased = IsNoAdsPuchased();
        isIncreaseBonusDurationPurchased = IsIncreaseBonusDurationPurchased();

        freezeSkyCountText.text = "x "+freezeSkyCount;
        freezeGroundCountText.text = "x "+freezeGroundCount;
        decreaseGravityCountText.text = "x "+decreaseGravityCount;
        cannonCountText.text = "x "+cannonCount;

        if(isNoAdsPurchased){
            currentInvetoryNoadsText.text = "Remove Ads";
        }
        else {
            currentInvetoryNoadsText.text = string.Empty;
        }

        if(isIncreaseBonusDurationPurchased){
            currentInventoryIncreaseBonusDurText.text = "Inc. Bonus Duration";
        }
        else {
            currentInventoryIncreaseBonusDurText.text = string.Empty;
        }
    }
    
    /***************
     * Purchase Methods For Real Money
     * *************/
    public void PurchaseNoAds(){
        // Each real-money buy hands the product to purchaseMgr and then counts the click toward
        // the ad cadence; the purchase result is picked up later by the per-frame
        // CheckPowerUpStatus.
        purchaseMgr.Purchase(InAppPurchaseStoreItems.noads);
        GetPurchaseButtonClickedCount();
    }
    
    public void PurchaseIncreaseBonusDuration(){
        purchaseMgr.Purchase(InAppPurchaseStoreItems.increase_bonus_duration);
        GetPurchaseButtonClickedCount();
    }
    
    public void PurchaseFreezeSky(){
        purchaseMgr.Purchase(InAppPurchaseStoreItems.freeze_sky);
        GetPurchaseButtonClickedCount();
    }
    
    public void PurchaseFreezeGround(){
        purchaseMgr.Purchase(InAppPurchaseStoreItems.freeze_ground);
        GetPurchaseButtonClickedCount();
    }
    
    public void PurchaseDecreaseGravity(){
        purchaseMgr.Purchase(InAppPurchaseStoreItems.decrease_gravity);
        GetPurchaseButtonClickedCount();
    }
    
    public void PurchaseCannon(){
        purchaseMgr.Purchase(InAppPurchaseStoreItems.cannon);
        GetPurchaseButtonClickedCount();
    }
    
    /// <summary>
    /// Owned if either the saved PlayerPrefs flag equals 1 or purchaseMgr reports the product
    /// purchased; a missing key reads as 0 in PlayerPrefs, so on a fresh install the store check
    /// decides.
    /// </summary>
    public bool IsNoAdsPuchased(){
        if(PlayerPrefs.GetInt(PlayerPrefItems.noads)==1){
            return true;
        }
        if(purchaseMgr.IsProductPurchased(InAppPurchaseStoreItems.noads)){
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Same two-source rule as IsNoAdsPuchased, for the bonus duration upgrade.
    /// </summary>
    public bool IsIncreaseBonusDurationPurchased(){
        if(PlayerPrefs.GetInt(PlayerPrefItems.increase_bonus_duration)==1){
            return true;
        }
        if(purchaseMgr.IsProductPurchased(InAppPurchaseStoreItems.increase_bonus_duration)){
            return true;
        }
        
        return false;
    }
    
    /**************
     * Purchase Methods For In Game Money
     * ************/
    public void PurchaseFreezeSkyWithGold(){
        // The click is counted before the balance check, so a refused gold buy still advances the
        // ad cadence.
        GetPurchaseButtonClickedCount();
        // With freeze_Sky_Gold_Price at 300, a balance of 300 passes because equality counts as
        // enough and the confirm panel opens; 299 opens the not-enough-gold panel and leaves the
        // selected item unchanged.
        if(HasPlayerEnoughGold(SettingsManager.freeze_Sky_Gold_Price)){
            purchaseConfirmationWithGoldText.text = "Purcase \n[10 x Freeze Sky]\nFor "+SettingsManager.freeze_Sky_Gold_Price+" Gold";
            selectedItemFromPurchaseWıthGold = Items.freeze_sky;
            ShowPanel(Panels.purchaseConfirmation);
        }
        else {
            ShowPanel(Panels.notEnoughGold);
        }
    }

    public void PurchaseFreezeGroundWithGold(){
        GetPurchaseButtonClickedCount();
        if(HasPlayerEnoughGold(SettingsManager.freeze_Ground_Gold_Price)){
            purchaseConfirmationWithGoldText.text = "Purcase \n[10 x Freeze Ground]\nFor "+SettingsManager.freeze_Ground_Gold_Price+" Gold";
            selectedItemFromPurchaseWıthGold = Items.freeze_ground;
            ShowPanel(Panels.purchaseConfirmation);
        }
        else {
            ShowPanel(Panels.notEnoughGold);
        }

    }

    public void PurchaseDecreaseGravityWithGold(){
        GetPurchaseButtonClickedCount();
        if(HasPlayerEnoughGold(SettingsManager.decrease_Gravity_Gold_Price)){
            purchaseConfirmationWithGoldText.text = "Purcase \n[10 x Decrease Gravity]\nFor "+SettingsManager.decrease_Gravity_Gold_Price+" Gold";
            selectedItemFromPurchaseWıthGold = Items.decrease_gravity;
            ShowPanel(Panels.purchaseConfirmation);
        }
        else {
            ShowPanel(Panels.notEnoughGold);
        }
    }

    public void PurchaseCannonWithGold(){
        GetPurchaseButtonClickedCount();
        if(HasPlayerEnoughGold(SettingsManager.cannon_Gold_Price)){
            purchaseConfirmationWithGoldText.text = "Purcase \n[10 x Cannon]\nFor "+SettingsManager.cannon_Gold_Price+" Gold";
            selectedItemFromPurchaseWıthGold = Items.cannon;
            ShowPanel(Panels.purchaseConfirmation);
        }
        else {
            ShowPanel(Panels.notEnoughGold);
        }
    }
    
    /// <summary>
    /// Charges for the item recorded by the last successful PurchaseXWithGold call; the balance was
    /// checked there, so this step must follow it. Example: gold 800 with cannon selected saves 300
    /// gold and passes 10 with the cannon id to AddItem.
    /// </summary>
    public void PurchaseConfirmationWithGold(){
        switch(selectedItemFromPurchaseWıthGold){
        case Items.freeze_sky:
            DecreaseCurrentGold(SettingsManager.freeze_Sky_Gold_Price);
            InAppPurchaseConsumableItemData.AddItem(InAppPurchaseStoreItems.freeze_sky.ItemID,10);
            break;
        case Items.freeze_ground:
            DecreaseCurrentGold(SettingsManager.freeze_Ground_Gold_Price);
            InAppPurchaseConsumableItemData.AddItem(InAppPurchaseStoreItems.freeze_ground.ItemID,10);
            break;
        case Items.decrease_gravity:
            DecreaseCurrentGold(SettingsManager.decrease_Gravity_Gold_Price);
            InAppPurchaseConsumableItemData.AddItem(InAppPurchaseStoreItems.decrease_gravity.ItemID,10);
            break;
        case Items.cannon:
            DecreaseCurrentGold(SettingsManager.cannon_Gold_Price);
            InAppPurchaseConsumableItemData.AddItem(InAppPurchaseStoreItems.cannon.ItemID,10);
            break;
        }
        // Refreshes the gold label and returns to the buttons panel; inventory labels refresh only
        // when the inventory panel is opened.
        UpdateGoldText();
        ShowPanel(Panels.purchaseButtons);
    }
    
    /*****************
     * These methods returns Item counts 
     * * These are count field of values in game. Player can use these on gamplause  
     * ********************/
    public int GetFreezeSkyCount(){
        // Counts come straight from PlayerPrefs under the PlayerPrefItems keys and read as 0 when
        // no key has been saved.
        return PlayerPrefs.GetInt(PlayerPrefItems.freeze_sky);
    }
    
    public int GetFreezeGroundCount(){
        return PlayerPrefs.GetInt(PlayerPrefItems.freeze_ground);
    }
    
    public int GetDecreaseGravityCount(){
        return PlayerPrefs.GetInt(PlayerPrefItems.decrease_gravity);
    }
    
    public int GetCannonCount(){
        return PlayerPrefs.GetInt(PlayerPrefItems.cannon);
    }

    public void CurrentIventoryButtonPressed(){
        CheckCurrentInventroyStatus();
        ShowPanel(Panels.currentInventory);
    }
    
    public void BackToPurchaseButtonsButton(){
        ShowPanel(Panels.purchaseButtons);
    }

    public void HomeButton(){
        Application.LoadLevel("MainMenu");
    }
       
    /// <summary>
    /// Buttons are activated before CheckPowerUpStatus so owned upgrades get hidden again right
    /// after; running the check first would leave owned buttons visible.
    /// </summary>
    private void ShowPurchaseButtons(){
        purchaseNoadsButton.SetActive(true);
        purchaseIncBonusDurButton.SetActive(true);
        
        purchaseFreezeSkyButton.SetActive(true);
        purchaseFreezeGroundButton.SetActive(true);
        purchaseDecreaseGravityButton.SetActive(true);
        purchaseCannonButton.SetActive(true);

        CheckPowerUpStatus();
        CheckCurrentInventroyStatus();
    }   

    /// <summary>
    /// Maps an item name to its gold price and caches it in neededGoldForItem; any unknown name
    /// returns 0 and leaves the cache unchanged.
    /// </summary>
    private int GetNeededGoldForItem(string ItemName){
        switch(ItemName){
        case "freeze_sky":
            neededGoldForItem = SettingsManager.freeze_Sky_Gold_Price;
            return neededGoldForItem;
            
        case "freeze_ground":
            neededGoldForItem = SettingsManager.freeze_Ground_Gold_Price;
            return neededGoldForItem;
            
        case "decrease_gravity":
            neededGoldForItem = SettingsManager.decrease_Gravity_Gold_Price;
            return neededGoldForItem;
            
        case "cannon":
            neededGoldForItem = SettingsManager.cannon_Gold_Price;
            return neededGoldForItem;
        default :
            return 0;
        }
    }
    
    private void SetItemGoldText(){
        freezeSkyGoldPriceText.text = SettingsManager.freeze_Sky_Gold_Price.ToString()+" Gold";
        freezeGroundGoldPriceText.text = SettingsManager.freeze_Ground_Gold_Price.ToString()+" Gold";
        decreaseGravityGoldPriceText.text = SettingsManager.decrease_Gravity_Gold_Price.ToString()+" Gold";
        cannonGoldPriceText.text = SettingsManager.cannon_Gold_Price.ToString()+" Gold";
        UpdateGoldText();
    }

    private void GetSceneEntranceCount(){
        
        // With displayAdsAtCountEntranceToScene at 1 every count divides evenly, so each entry
        // shows an interstitial and the saved count returns to 0; the setting must be nonzero,
        // since integer modulo by zero throws.
        sceneEntranceCount = PlayerPrefs.GetInt("MarketSceneEntered");
        sceneEntranceCount ++;
        PlayerPrefs.SetInt("MarketSceneEntered",sceneEntranceCount);
        if(sceneEntranceCount % SettingsManager.displayAdsAtCountEntranceToScene == 0){
            admobMgr.ShowInterstitial();
            PlayerPrefs.SetInt("MarketSceneEntered",0); 
        }   
    }
    
    private void GetPurchaseButtonClickedCount(){
        
        // With displayAdsAtCountPurchaseButtonClicked at 2, a saved 0 becomes 1 and no ad shows;
        // the next click makes 2, 2 % 2 is 0, so an ad shows and the saved count resets to 0.
        pruchaseButtonClickedCount = PlayerPrefs.GetInt("PurchaseButtonClicked");
        pruchaseButtonClickedCount ++;
        PlayerPrefs.SetInt("PurchaseButtonClicked",pruchaseButtonClickedCount);
        if(pruchaseButtonClickedCount % SettingsManager.displayAdsAtCountPurchaseButtonClicked == 0){
            adbuddizInitMgr.ShowAd();
            PlayerPrefs.SetInt("PurchaseButtonClicked",0); 
        }
    }

    private bool HasPlayerEnoughGold(int neededGold){
        currentGold = GetCurrentGold();
        if(currentGold >= neededGold){
            return true;
        }
        else return false;
    }
    
    private void DecreaseCurrentGold(int gold){
        // Re-reads the stored balance instead of relying on the cached field, then writes the
        // difference back, e.g. 500 minus 300 saves 200.
        currentGold  = GetCurrentGold();
        currentGold -= gold;
        PlayerPrefs.SetInt(PlayerPrefItems.gold,currentGold);
    }
    
    private int GetCurrentGold(){
        return PlayerPrefs.GetInt(PlayerPrefItems.gold);
    }
    
    private void UpdateGoldText(){
        currentGoldText.text = GetCurrentGold().ToString();
    }
    
    private void CheckAndSetProductsPrices(){
        
        // Reads localized price strings from the Android store inventory by product id; this runs
        // only once purchaseMgr reports ready, so the inventory is expected to be loaded.
        noadsMoneyPriceText.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.noads.ItemID).price;
        
        incBonDurMoneyPriceText.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.increase_bonus_duration.ItemID).price;
        
        freezeSkyMoneyPriceText.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.freeze_sky.ItemID).price; 
        
        freezeGroundMoneyPriceText.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.freeze_ground.ItemID).price;
        
        decreaseGravityMoneyPriceText.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.decrease_gravity.ItemID).price;
        
        cannonMoneyPriceText.text =  AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(InAppPurchaseStoreItems.cannon.ItemID).price;
    }

    /// <summary>
    /// Each case activates one of the four panels and deactivates the other three, so one view is
    /// visible at a time; an unlisted value changes nothing.
    /// </summary>
    private void ShowPanel(Panels panels){
        switch(panels){
        case Panels.currentInventory:
            
            notEnoughGoldPanel.SetActive(false);
            currentInventoryPanel.SetActive(true);
            purchaseButtonsPanel.SetActive(false);
            purchaseConfirmationWithGoldPanel.SetActive(false);
            
            break;
            
        case Panels.purchaseButtons:
            
            notEnoughGoldPanel.SetActive(false);
            currentInventoryPanel.SetActive(false);
            purchaseButtonsPanel.SetActive(true);
            purchaseConfirmationWithGoldPanel.SetActive(false);
            
            break;
            
        case Panels.notEnoughGold:

            notEnoughGoldPanel.SetActive(true);
            currentInventoryPanel.SetActive(false);
            purchaseButtonsPanel.SetActive(false);
            purchaseConfirmationWithGoldPanel.SetActive(false);
            
            break;
            
        case Panels.purchaseConfirmation:

            notEnoughGoldPanel.SetActive(false);
            currentInventoryPanel.SetActive(false);
            purchaseButtonsPanel.SetActive(false);
            purchaseConfirmationWithGoldPanel.SetActive(true);
            
            break;
        default:
            break;
        }
    }

   
}
