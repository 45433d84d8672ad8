// Stand-in for the Play Games sign-in, leaderboard and achievements service: the local player signs
// in at once, and scores and achievements are kept in memory for the program's run. No network.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        private readonly List<string> completed = new List<string>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static void Activate() => Social.Active = Instance;

        public ILocalUser localUser => this;

        /// <summary>
        /// Calls back true at once, where the Play Games plugin signs in through the service and
        /// can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback) => callback(true);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!bestScores.TryGetValue(board, out long best) || score > best)
                bestScores[board] = score;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (progress >= 100 && !completed.Contains(achievementID))
                completed.Add(achievementID);
            callback(true);
        }

        public void LoadAchievements(Action<IAchievement[]> callback) =>
            callback(completed.Select(id => (IAchievement)new Achievement(id)).ToArray());

        /// <summary>
        /// Prints the kept best score where the Play Games plugin would open its leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId) =>
            Engine.Print("leaderboard " + leaderboardId + ": " + (bestScores.TryGetValue(leaderboardId, out long best) ? best.ToString() : "no scores"));

        private class Achievement : IAchievement
        {
            public Achievement(string id) => this.id = id;

            public string id { get; }
            public bool completed => true;
        }
    }
}
