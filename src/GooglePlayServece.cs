/*
 * Wraps Google Play sign-in, achievements, leaderboard, sharing and local notifications behind
 * public methods on one persistent object. Logedin is the shared sign-in flag: the connection
 * callback, Connected() and the Loading scene all write it. ShowAchievements and ShowLeaderboard
 * read it to choose between opening the UI and starting SignIn. They only start sign-in, so the
 * player must ask again after it succeeds.
 */
using UnityEngine;

public class GooglePlayServece : MonoBehaviour
{
    public bool Logedin = false;
    /// <summary>
    /// Kept between calls, so a Num matched by no case reuses the last id, or null on the first
    /// call.
    /// </summary>
    string AchivId;

    void Start()
    {
        // Persisting keeps Logedin and the result handler alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void SignIn()
    {
        // Subscribe before Connect so the result callback is not missed. Removing it first keeps
        // a single handler when sign-in is asked for again.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        GooglePlayConnection.Instance.Connect();

    }
    /// <summary>
    /// Success sets Logedin true; any failure sets it false and logs the result code.
    /// </summary>
    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            Debug.Log("Connected!");
            Logedin = true;
        }
        else
        {
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
            Logedin = false;
        }
    }
    /// <summary>
    /// Reads the current connection state directly instead of waiting for a callback, and syncs
    /// Logedin with it.
    /// </summary>
    public void Connected()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            Logedin = true;
        }
        else
        {
            Logedin = false;
        }
    }
    public void UnlockAchievement(int Num)
    {

        // Num 1 to 8 each map to one achievement id.
        switch (Num)
        {
            case 1:
                AchivId = "ACHIEVEMENT_ID_1";
                break;
            case 2:
                AchivId = "ACHIEVEMENT_ID_2";
                break;
            case 3:
                AchivId = "ACHIEVEMENT_ID_3";
                break;
            case 4:
                AchivId = "ACHIEVEMENT_ID_4";
                break;
            case 5:
                AchivId = "ACHIEVEMENT_ID_5";
                break;
            case 6:
                AchivId = "ACHIEVEMENT_ID_6";
                break;
            case 7:
                AchivId = "ACHIEVEMENT_ID_7";
                break;
            case 8:
                AchivId = "ACHIEVEMENT_ID_8";
                break;
        }

        GooglePlayManager.Instance.UnlockAchievementById(AchivId);
        
    }
    public void PostScore(int Score)
    {
        GooglePlayManager.Instance.SubmitScoreById("LEADERBOARD_ID", Score);
    }
    public void ShowAchievements()
    {
        if (Logedin)
        {
            GooglePlayManager.Instance.ShowAchievementsUI();
        }
        else
        {
            SignIn();
        }
    }
    public void ShowLeaderboard()
    {
        if (Logedin)
        {
            GooglePlayManager.Instance.ShowLeaderBoardById("LEADERBOARD_ID");
        }
        else
        {
            SignIn();
        }
    }
    public void LogOut()
    {
        GooglePlayConnection.Instance.Disconnect();
    }
    public void ClearUser()
    {
        GooglePlusAPI.Instance.ClearDefaultAccount();
    }
    public void DeleteProg4Test()
    {
        GooglePlayManager.Instance.ResetAllAchievements();
    }
    public void Share()
    {
        // GetInt returns 0 when no BestScore has been stored.
        int Score = PlayerPrefs.GetInt("BestScore");
        // An Arabic device language gets the Arabic message and any other language gets the
        // English one; both carry the score.
        if(Application.systemLanguage == SystemLanguage.Arabic)
        {
            Debug.Log("Ar");
            AndroidSocialGate.StartShareIntent("السبدير" , "جمعت  "+Score+" نقطة في لعبة السبيدر \n \n https://play.google.com/store/apps/details?id=com.example.AlSpider" , "" );
        }
        else
        {
            Debug.Log("En");
            AndroidSocialGate.StartShareIntent("AlSpider" , "My HighScore is "+Score+" in Alspider \n \n https://play.google.com/store/apps/details?id=com.example.AlSpider" , "");
        }

    }
    public void CancelALlLocalNotification()
    {
       AndroidNotificationManager.instance.CancelAllLocalNotifications();
    }
    public void LocalNotification(int Hours , string Messege)
    {
        // Hours is turned into seconds, so 2 gives 7200.
        AndroidNotificationManager.instance.ScheduleLocalNotification ("السبيدر", Messege, Hours*3600);

    }

}
