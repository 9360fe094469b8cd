// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): activating it only prints;
// sign-in and leaderboards go through the Social stand-in.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate()
        {
            Debug.Log("Play Games platform active");
        }
    }
}
