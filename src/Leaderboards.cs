/*
 * Handles Google Play Games sign-in and one leaderboard through Unity's Social API, and reports
 * each outcome through four UnityEvents set in the Inspector. Awake publishes the component in the
 * static instance field, and Start activates the Play Games platform before trying to sign in. A
 * successful sign-in loads the player's own leaderboard entry and may post it again, so the other
 * calls here rely on Start having run first.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using GameAnalyticsSDK;

public class Leaderboards : MonoBehaviour {

    public static Leaderboards instance;

    public UnityEvent OnLoginSuccess;
    public UnityEvent OnLoginFailed;

    public UnityEvent OnScorePostSuccess;
    public UnityEvent OnScorePostFailed;
     
    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        
        // Activate makes Play Games the active Social platform, which the PlayGamesPlatform casts
        // in LogOut and ShowLeaderBoard depend on.
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();

        LogIn();   
    }

    public void LogIn()
    {        
        // When already signed in, it returns without raising either login event.
        if(Social.localUser.authenticated)
        {
            return;
        }
               
        // The callback runs later, once authentication finishes, and only success goes on to the
        // high-score sync.
        Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    print("Login success");
                    OnLoginSuccess.Invoke();
                    AdjustHighScore();
                }
                else
                {
                    print("Login failed");
                    OnLoginFailed.Invoke();
                }
            });
    }

    public void LogOut()
    {
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
    }

    public void ShowLeaderBoard()
    {
        print("Show Loeaderboard");
        // Without a session this starts a sign-in instead of showing the UI, and the analytics
        // event below is sent in both cases.
        if (Social.localUser.authenticated)
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
        else
            LogIn(); 
        GameAnalytics.NewDesignEvent("UI-Tap:LeaderboardButton:Success");

    }

    public void AddScoreToLeaderBorad(int score)
    {
        // When not signed in, the score is dropped and neither post event fires.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) =>
            {
                if (success)
                {
                    print("Update Score Success");
                    OnScorePostSuccess.Invoke();
                }
                else
                {
                    print("Update Score Failed");
                    OnScorePostFailed.Invoke();
                }
            });
        }            
    }
    
    void AdjustHighScore()
    { 
        if (Social.localUser.authenticated)
        {
            string[] users = { Social.localUser.id };

            ILeaderboard board = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();
            board.id = "YOUR_LEADERBOARD_ID";
            board.SetUserFilter(users);

            // LoadScores fills localUserScore asynchronously. Only a successful load with a value
            // above 2 is posted again: a stored 5 is re-posted, while 2 or 0 is skipped.
            board.LoadScores( result  =>
            {
                if (result)
                    if (board.localUserScore.value > 2)
                        AddScoreToLeaderBorad((int)board.localUserScore.value);
            });
        }
    }
}
