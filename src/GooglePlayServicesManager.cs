using UnityEngine;
#if UNITY_ANDROID
using GooglePlayGames;
#endif

public class GooglePlayServicesManager : MonoBehaviour
{

    public static GooglePlayServicesManager instance;
    
	// Use this for initialization
	void Awake ()
    {
        DontDestroyOnLoad(gameObject);
#if UNITY_ANDROID
        instance = this;
#endif
    }

    // Use this for initialization
    void Start()
    {
#if UNITY_ANDROID
        PlayGamesPlatform.Activate();
        Signin();
#endif
    }

    public void Signin()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            print("Signin Success = " + success);
        });
    }

    // Update is called once per frame
    void Update ()
    {
	
	}


    public void PostLeaderBoardScore(int score)
    {
        Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
        {

        });
    }

    public void OnShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void UnlockAchievement(string id)
    {
        Social.ReportProgress(id, 100.0f, (bool success) =>
        {

        });
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
