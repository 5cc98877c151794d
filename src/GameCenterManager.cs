/*
 * Signs the local player in through Social at Start and passes scores, full-progress achievements
 * and the leaderboard and achievement screens on to Social. Awake keeps its root object across
 * level loads and publishes the instance statically.
 */
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{

    public static GameCenterManager instance;

    void Awake ()
    {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    void Start()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            print("Game Center Signin Success = " + success);
        });
    }

    public void ReportScore(int score)
    {
        Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
        {

        });
    }

    public void UnockAchievements(string id)
    {
        Social.ReportProgress(id, 100.0f, (bool success) =>
        {

        });
    }

    public void ShowLeaderboardButtonClcked()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAllAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
