// Stand-in for Prime31's Google Play Games plug-in: sign-in, scores, leaderboards and achievements.
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        static bool signedIn;

        static PlayGameServices()
        {
            Host.Resetting += delegate { signedIn = false; };
        }

        public static bool isSignedIn()
        {
            return signedIn;
        }

        /// <summary>
        /// Sign-in succeeds at once here, with no dialog and no failure, unlike the real plug-in,
        /// which signs in through Google Play asynchronously.
        /// </summary>
        public static void authenticate()
        {
            signedIn = true;
            Host.Log?.WriteLine("[Google Play Games] the local player is signed in");
        }

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            Tell("sends score " + score + " to leaderboard " + leaderboardId);
        }

        public static void showLeaderboard(string leaderboardId)
        {
            Tell("shows leaderboard " + leaderboardId);
        }

        public static void showLeaderboards()
        {
            Tell("shows all leaderboards");
        }

        public static void showAchievements()
        {
            Tell("shows achievements");
        }

        // Without a signed-in player nothing reaches the service.
        static void Tell(string what)
        {
            Host.Log?.WriteLine("[Google Play Games] " + (signedIn ? "" : "not signed in, dropped: ") + what);
        }
    }
}
