/*
 * Makes sure an initializer object exists, reveals the menu once game services leave state -1, and
 * routes buttons to scene loads or the leaderboard. Update reads gameServiceMgr, so it depends on
 * Start having found the initializer.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

    public GameObject initializerManagerPrefab;
    public GameObject loadingText;
    public GameObject loadingBackground;
    public GameObject mainMenuElementsPanel;

    private GameObject initMgr;
    private GameServicesManager gameServiceMgr;
    private bool isGameServicesConnected;
    private bool bannerOnScreenFirstTime;
    
    void Awake(){
        
    }
    
    void Start () {
         
        // Reuse finds the object by name while the check is by tag, so it must carry both the tag
        // and the name set below.
        if(GameObject.FindGameObjectWithTag("Initializer")==null){
            initMgr = (GameObject)Instantiate(initializerManagerPrefab,new Vector3(1000,1000,1000),Quaternion.identity);
            initMgr.name = "InitializerManager";
        }
        else {
            initMgr = GameObject.Find("InitializerManager");
        }
        gameServiceMgr = initMgr.GetComponent<GameServicesManager>();
    }
        
    void Update () {
        
        if(Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
        
        // && binds before ||, so in the Windows Editor this runs every frame whatever the services
        // state.
        if(!isGameServicesConnected && gameServiceMgr.isInitializationComplete != -1 || Application.platform == RuntimePlatform.WindowsEditor){
            isGameServicesConnected = true;
            loadingBackground.SetActive(false);
            loadingText.SetActive(false);
            mainMenuElementsPanel.SetActive(true);
        }
    }

    public void StartGame(){
        Application.LoadLevel("Game");
    }
    public void Tutorial(){
        Application.LoadLevel("Tutorial");
    }
    public void IAPMarket(){
        Application.LoadLevel("Market");
    }
    public void Leaderboard(){
        gameServiceMgr.ShowLeaderboardWithId(gameServiceMgr.leaderboardId);
    }
}
