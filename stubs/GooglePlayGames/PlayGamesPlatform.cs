// Stand-in for Play Games: signs in a local player (name from PLAY_GAMES_PLAYER, default "Player"),
// keeps what is reported per id and prints it. The Com.Google.Android.Gms types that the game's files
// name and do not hold are empty declarations: nothing calls them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        // What was reported, per achievement or leaderboard id.
        public readonly Dictionary<string, double> Reported = new Dictionary<string, double>();
        bool signedIn;

        static PlayGamesPlatform() { Host.Resetting += () => Instance = new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated => signedIn;
        public string userName => signedIn ? Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER") ?? "Player" : "";

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in always succeeds here and calls back at once with true, while the real
            // platform can fail and answers later.
            signedIn = true;
            Debug.Log("Play Games: signed in as " + userName);
            callback(true);
        }

        void Keep(string id, double value, string what, Action<bool> callback)
        {
            Reported[id] = value;
            Debug.Log("Play Games: " + what + " " + id + " = " + value);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => Keep(achievementID, progress, "achievement", callback);
        public void ReportScore(long score, string board, Action<bool> callback) => Keep(board, score, "score", callback);

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) =>
            Keep(achievementID, (Reported.TryGetValue(achievementID, out var v) ? v : 0) + steps, "increment", callback);

        /// <summary>
        /// These only log what was reported, where the real calls open the platform's screens.
        /// </summary>
        public void ShowAchievementsUI() => Show("achievements");
        public void ShowLeaderboardUI() => Show("leaderboard");

        void Show(string what)
        {
            Debug.Log("Play Games " + what + ":");
            foreach (var pair in Reported) Debug.Log("  " + pair.Key + " = " + pair.Value);
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
