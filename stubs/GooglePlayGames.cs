// Stand-in for Google Play Games sign-in and leaderboards (GooglePlayGames), written for this
// project: it shows the boards that the Social stand-in keeps.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        public static void Activate()
        {
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Social.ShowBoard(leaderboardId);
        }
    }
}

// Imported by Leaderboardshow, with nothing in it used.
namespace GooglePlayGames.BasicApi
{
    class Placeholder
    {
    }
}
