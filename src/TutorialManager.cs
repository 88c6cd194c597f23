/*
 * Drives a three-screen tutorial: 1 explains bonuses, 2 shows the balance stage and 3 the game
 * stage. Next and Back move between them, and ActivatePanel toggles panels, the stick, the ball
 * and obstacle spawning. Each bonus method sets its active flag and zeroes its timer; Update adds
 * frame time, shows the seconds left and undoes the effect when the timer reaches bonusDuration.
 * The freeze-sky flag and currentScreen are read together to decide whether obstacles may spawn,
 * and entering the scene advances a saved counter that decides when an interstitial shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {
    
    public TutorialObstacleManager obstacleManager;
    public BalanceController balanceController;
    
    public GameObject stick;
    public GameObject userBall;
    public GameObject cannonBall;
    
    public Text freezeStickCountdownTimerText;
    public Text freezeObstacleManagerCountdownTimerText;
    public Text decreaseGravityCountdownTimerText;
    public Text cannonCoundownTimerText;
    public Text explanationText;
    
    public GameObject balanceExplanationText;
    public GameObject gamePlayExplanation;
    public GameObject bonusPanel;
    public GameObject gamePanel;
    public GameObject nextButton;
    public GameObject backButton;
    
    /// <summary>
    /// Set in Start from SettingsManager.BonusDuration only, so the tutorial never uses the
    /// increased duration.
    /// </summary>
    private float bonusDuration;
    
    [HideInInspector]
    public bool isFreezeStickMovementActivated;
    private float freezeStickTimer;

    [HideInInspector]
    public bool isFreezeObstacleManagerActivated;
    private float freezeObstacleManagerTimer;

    [HideInInspector]
    public bool isDecreaseGravityActivated;
    private float decreaseGravityTimer;

    [HideInInspector]
    public bool isCannonActivated;
    private float cannonTimer;

    /// <summary>
    /// 1 is Bonus, 2 Balance, 3 Game; the buttons keep it within 1 to 3.
    /// </summary>
    private int currentScreen = 1;

    private int sceneEntranceCount;
    private AdmobManager admobMgr;
    

    
    string freezeSkyExplanation     = "S sign freezes sky. While bonus is active, barrels won't fall from the sky.";
    string freezeGroundExplanation  = "G sign freezes ground. While bonus is active, stick won't move.";
    string decreaseGravityExplanation  = "D sign decreases gravity. While bonus is active barrels will fall down slowly.";
    string cannonExplanation        = "C sign activates cannon. While bonus is active cannon will shoot barrels automatically.";
    

    void Start () {
        
        // admobMgr is fetched before GetSceneEntranceCount because that call may show an
        // interstitial.
        admobMgr = GameObject.Find("InitializerManager").GetComponent<AdmobManager>();
        GetSceneEntranceCount();

        bonusDuration = SettingsManager.BonusDuration;
        obstacleManager.isObstacleManagerActive = false;
        
        ActivatePanel("Bonus");
        
        explanationText.text = freezeSkyExplanation;
    }
    
    void Update () {
        
        if(isFreezeObstacleManagerActivated){
            freezeObstacleManagerTimer += Time.deltaTime;
            // F0 rounds to whole seconds, e.g. 8 minus 0.4 elapsed shows "8" and 8 minus 7.6 shows
            // "0" before the expiry check clears it.
            freezeObstacleManagerCountdownTimerText.text = (bonusDuration - freezeObstacleManagerTimer).ToString("F0");
        }
        
        // The expiry check runs whether or not the flag is set, but an inactive timer stays at 0,
        // so it fires only after a full bonusDuration of active frames.
        if(freezeObstacleManagerTimer>=bonusDuration){
            freezeObstacleManagerCountdownTimerText.text = string.Empty;
            freezeObstacleManagerTimer = 0f;
            isFreezeObstacleManagerActivated = false;
            // Ending the freeze turns obstacle spawning back on, except on the Bonus screen.
            obstacleManager.isObstacleManagerActive = currentScreen != 1;
        }
        
        
        
        if(isFreezeStickMovementActivated){
            freezeStickTimer += Time.deltaTime;
            freezeStickCountdownTimerText.text = (bonusDuration - freezeStickTimer).ToString("F0");
            
        }
        
        if(freezeStickTimer >= bonusDuration){
            freezeStickCountdownTimerText.text = string.Empty;
            freezeStickTimer = 0f;
            isFreezeStickMovementActivated = false;
            // Turning kinematic off hands the stick back to physics; FreezeStickMovement made it
            // kinematic so forces would not move it.
            stick.GetComponent<Rigidbody2D>().isKinematic = false;
        } 
        
        if(isDecreaseGravityActivated){
            decreaseGravityTimer += Time.deltaTime;
            decreaseGravityCountdownTimerText.text = (bonusDuration - decreaseGravityTimer).ToString("F0");
        }
        
        if(decreaseGravityTimer >= bonusDuration){
            decreaseGravityCountdownTimerText.text = string.Empty;
            decreaseGravityTimer = 0f;
            isDecreaseGravityActivated = false;
        }
        
        
        
        if(isCannonActivated){
            cannonTimer += Time.deltaTime;
            cannonCoundownTimerText.text = (bonusDuration - cannonTimer).ToString("F0");
        }
        
        if(cannonTimer >= bonusDuration){
            cannonCoundownTimerText.text = string.Empty;
            cannonTimer = 0f;
            // Hiding cannonBall ends the cannon effect that Cannon showed.
            cannonBall.SetActive(false);
            isCannonActivated = false;
        }
    }

    void OnDestroy(){
        // Time.timeScale is global and outlives the scene, so leaving the tutorial restores normal
        // speed.
        Time.timeScale = 1f;
    }
    
    public void FreezeObstacleManager(){
        // Calling this or any other bonus method while it runs zeroes the timer, so the bonus
        // restarts at full length rather than stacking.
        isFreezeObstacleManagerActivated = true;
        freezeObstacleManagerTimer = 0f;
        // Spawning stops at once; Update turns it back on when the freeze ends.
        obstacleManager.isObstacleManagerActive = false;
    }
    
    public void FreezeStickMovement(){
        isFreezeStickMovementActivated = true;
        freezeStickTimer = 0f;
        stick.GetComponent<Rigidbody2D>().isKinematic = true;
    }
    
    public void DecreaseGravity(){
        // Only sets the flag and zeroes the timer; this class applies no gravity change itself.
        isDecreaseGravityActivated = true;
        decreaseGravityTimer = 0f;
    }
    
    public void Cannon(){
        isCannonActivated = true;
        cannonBall.SetActive(true);
        cannonTimer = 0f;
    }
    
    
    public void FreezeSkyExplanation (){
        explanationText.text = freezeSkyExplanation;
    }
    
    public void FreezeGroundExplanation(){
        explanationText.text = freezeGroundExplanation;
    }
    
    public void DecreaseGravityExplanation(){
        explanationText.text = decreaseGravityExplanation;
    }
    
    public void CannonExplanation(){
        explanationText.text = cannonExplanation;
    }
    
    public void NextButton(){
        // From screen 1 this moves to 2 and shows both buttons; at 3 it stays at 3 with Next
        // hidden and the Game panel shown again.
        if(currentScreen<3){
            currentScreen++;
        }
        
        backButton.SetActive(true);
        if(currentScreen == 3){
            nextButton.SetActive(false);
        }
        else nextButton.SetActive(true);
        
        switch(currentScreen){
            
            case 1:
                ActivatePanel("Bonus");
                break;
                
            case 2:
                ActivatePanel("Balance");
                break;
                
            case 3:
                ActivatePanel("Game");
                break;  
        }
        
    }
    
    public void BacktButton(){
        // Next is always shown because stepping back leaves a later screen; at 1 the screen stays
        // 1 and Back is hidden.
        nextButton.SetActive(true);
        
        if(currentScreen > 1){
            currentScreen--;
        }
        if(currentScreen == 1){
            backButton.SetActive(false);
        }
        else backButton.SetActive(true);
        
        switch(currentScreen){
            
        case 1:
            ActivatePanel("Bonus");
            break;
            
        case 2:
            ActivatePanel("Balance");
            break;
            
        case 3:
            ActivatePanel("Game");
            break;  
        }
        
        
        
    }
    
    public void HomeButton(){
        Application.LoadLevel("MainMenu");
    }
    
    
    
    private void ActivatePanel(string panelName){
        
        // Bonus hides the stick and ball and stops spawning; Balance and Game show them, with
        // Balance leaving both bonusPanel and gamePanel hidden.
        switch(panelName){
            case "Game":   
                balanceExplanationText.SetActive(false);
                gamePlayExplanation.SetActive(true);
                
                // Obstacles spawn on the Balance and Game screens unless the sky is frozen, and stop
                // on the Bonus screen.
                obstacleManager.isObstacleManagerActive = !isFreezeObstacleManagerActivated;
                
                stick.SetActive(true);
                userBall.SetActive(true);
                
                bonusPanel.SetActive(false);
                gamePanel.SetActive(true);
                
                break;
                
            case "Bonus":
                balanceExplanationText.SetActive(false);
                gamePlayExplanation.SetActive(false);
                
                obstacleManager.isObstacleManagerActive = false;
                
                stick.SetActive(false);
                userBall.SetActive(false);
                
                bonusPanel.SetActive(true);
                gamePanel.SetActive(false);
                
                break;
                
            case "Balance":
                balanceExplanationText.SetActive(true);
                gamePlayExplanation.SetActive(false);
                
                obstacleManager.isObstacleManagerActive = !isFreezeObstacleManagerActivated;
                
                stick.SetActive(true);
                userBall.SetActive(true);
                
                bonusPanel.SetActive(false);
                gamePanel.SetActive(false);
                
                break;
        }
    }

    private void GetSceneEntranceCount(){
        
        // Same cadence as the market scene but under its own key, so tutorial and market entries
        // are counted separately; with the setting at 1 every entry shows an interstitial and
        // resets the count to 0.
        sceneEntranceCount = PlayerPrefs.GetInt("TutorialSceneEntered");
        sceneEntranceCount ++;
        PlayerPrefs.SetInt("TutorialSceneEntered",sceneEntranceCount);
        
        if(sceneEntranceCount % SettingsManager.displayAdsAtCountEntranceToScene == 0){
            admobMgr.ShowInterstitial();
            PlayerPrefs.SetInt("TutorialSceneEntered",0); 
        }   
    }
}
