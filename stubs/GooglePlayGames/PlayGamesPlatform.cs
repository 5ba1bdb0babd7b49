// Stand-in for the sign-in and leaderboard service's plugin: a local player signs in at once, and
// each board keeps its best reported score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        Dictionary<string, long> best = new Dictionary<string, long>();
        LocalUser user = new LocalUser();

        public static void Activate()
        {
            if (instance == null) instance = new PlayGamesPlatform();
            Social.Active = instance;
        }

        public ILocalUser localUser { get { return user; } }

        /// <summary>
        /// Unlike the real plugin, which sends scores to the service, this keeps each board's
        /// highest score in memory and reports success at once.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || score > best[board]) best[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("leaderboard " + board + ": best " + (best.ContainsKey(board) ? best[board] : 0));
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}
