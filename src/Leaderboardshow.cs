/*
 * Keeps the screen awake, activates Play Games and signs the user in at start. On request, it
 * reports gun12.kill as the score and opens the leaderboard UI.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
public class Leaderboardshow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {

        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SubmitScoress()
    {
        Social.ReportScore(gun12.kill, "YOUR_LEADERBOARD_ID", (bool success) =>
        {

        });
        Social.ShowLeaderboardUI();
    }

    public void ShowLeader()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }
}
