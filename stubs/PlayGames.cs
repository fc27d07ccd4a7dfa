// Stand-in for Google Play Games, not the service: a local player signs in (signInFails lets a
// test make it fail), and each board keeps its best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        /// <summary>While set, sign-in fails.</summary>
        public static bool signInFails;

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        internal static void Reset()
        {
            Instance = new PlayGamesPlatform();
            signInFails = DebugLogEnabled = false;
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        /// <summary>
        /// Keeps only the best score per board, in memory, and calls back at once; Play Games
        /// submits the score to its servers.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(user.authenticated);
        }

        public ILeaderboard CreateLeaderboard() => new Leaderboard { platform = this };

        /// <summary>
        /// Logs a line where Play Games opens its leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string board) =>
            Debug.Log("Play Games: leaderboard " + board + ", " + user.id + ": " + best.GetValueOrDefault(board));

        public void SignOut()
        {
            user.authenticated = false;
            Debug.Log("Play Games: signed out");
        }

        class LocalUser : ILocalUser
        {
            public string id => "local-player";
            public bool authenticated { get; set; }

            /// <summary>
            /// Answers at once from signInFails, without the Google sign-in flow.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = !signInFails;
                callback(authenticated);
            }
        }

        class Score : IScore
        {
            public long value { get; set; }
        }

        class Leaderboard : ILeaderboard
        {
            public PlayGamesPlatform platform;
            public string id { get; set; }
            public IScore localUserScore { get; private set; }

            public void SetUserFilter(string[] userIDs) { }

            /// <summary>Gives the local player's score on this board.</summary>
            public void LoadScores(Action<bool> callback)
            {
                localUserScore = new Score { value = platform.best.GetValueOrDefault(id) };
                callback(platform.user.authenticated);
            }
        }
    }
}
