using UnityEngine;
using Prime31;

public class AdsManager : MonoBehaviour
{
    
    
    private int LevelCount = 0;
    public static AdsManager mee;
    
    // Use this for initialization
    void Awake()
    {
        mee = this;
        
    }
    
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void MenuAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            this.LevelCount = CurrentLevel;
            if (gameConfigs.mee)
            {
                gameConfigs.mee.runActions(gameConfigs.MENU_page, CurrentLevel);
            }
        }
    }
    
    public void IngameAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            this.LevelCount = CurrentLevel;
            if (gameConfigs.mee)
            {
                gameConfigs.mee.runActions(gameConfigs.INGAME_page, CurrentLevel);
            }
        }
    }
    
    public void LevelCompAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            base.Invoke("LC_WITH_DELAY", gameConfigs.LcAdDelay + 0.3f);
        }
    }
    
    public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            base.Invoke("LF_WITH_DELAY", gameConfigs.LfAdDelay + 0.3f);
        }
    }
    
    public void LC_WITH_DELAY()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, LevelCount);
        }
    }
    
    public void LF_WITH_DELAY()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, LevelCount);
        }
    }
    
    
    
    
    public void PushLeaderBoardScore(long score)
    {
        PlayGameServices.submitScore(GSConfig.LeaderBoardID, score, string.Empty);
    }
    
    
    public void Authenticate()
    {
        if (PlayGameServices.isSignedIn())
        {
            // Changing the below flag to controle automatic showing of Achievements, on signInSucceeded
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            
            PlayGameServices.signOut();
        }
        else
        {
            // Changing the below flag to controle automatic showing of Achievements, on signInSucceeded
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            
            PlayGameServices.authenticate();
        }
        
    }
    
    // Shows Social Achievements 
    public void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            // Changing the below flag to controle automatic showing of Achievements, on signInSucceeded
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            
            PlayGameServices.showAchievements();
        }
        else
        {
            // Changing the below flag to controle automatic showing of Achievements, on signInSucceeded
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            
            PlayGameServices.authenticate();
        }
    }
    
    
    // Shows Social Leaderboards
    public void ShowLeaderBoard()
    {
        if (PlayGameServices.isSignedIn())
        {
            // Changing the below flag to controle automatic showing of Leaderboards, on signInSucceeded
            GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
            
            PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
        }
        else
        {
            // Changing the below flag to controle automatic showing of Leaderboards, on signInSucceeded
            GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
            
            PlayGameServices.authenticate();
        }
    }
    
    
    // Admob functionalities
    public void loadAdmobNow()
    {
        gameConfigs.mee.loadAdmobForMenu();
    }
    
    public void UnlockAchivement(string accNumber)
    {
        PlayGameServices.unlockAchievement(accNumber, true);
    }
    
    // IN GAME: Rate URL for Android
    public void rateMeURL()
    {
    #if UNITY_ANDROID
        Application.OpenURL("market://details?id=com.example.farmingsimulator3d");	
    #endif
    }
    public  void HideGplus(){
        PlusButtonsAPIExample.mee.HideButtons();
    }
    
    
}
