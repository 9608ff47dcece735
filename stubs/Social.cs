// Stands in for the Unity engine's Social API (UnityEngine.Social with UnityEngine.SocialPlatforms),
// the Game Center / Play Games sign-in and leaderboard service, kept in memory: sign-in answers true
// unless the host says the device has no account; scores and achievement progress are kept and
// answered true only while someone is signed in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal static bool noAccount;
        static readonly LocalUser user = new LocalUser();
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser => user;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) scores[board] = score;
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Social.progress[achievementID] = progress;
            callback(user.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback) =>
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());

        /// <summary>There is no screen here: the kept scores are written out instead.</summary>
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard:");
            foreach (var score in scores) Console.WriteLine("  " + score.Key + ": " + score.Value);
        }

        internal static void Clear()
        {
            noAccount = false;
            user.authenticated = false;
            scores.Clear();
            progress.Clear();
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; internal set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = !noAccount;
                callback(authenticated);
            }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Only named by a using line: one empty type, so that the namespace exists.</summary>
    public class GameCenterPlatform { }
}
