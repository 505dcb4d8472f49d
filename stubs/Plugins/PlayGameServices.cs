// Stand-in for Prime31's Google Play Games services plugin (a sign-in service): it keeps the best
// score per leaderboard and the unlocked achievements, and says what it would show. Not Prime31's code.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public static readonly HashSet<string> achievements = new HashSet<string>();

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            if (!bestScores.TryGetValue(leaderboardId, out var best) || score > best) bestScores[leaderboardId] = score;
            Debug.Log("PlayGameServices: score " + score + " submitted to " + leaderboardId);
        }
        public static void unlockAchievement(string achievementId)
        {
            achievements.Add(achievementId);
            Debug.Log("PlayGameServices: achievement " + achievementId + " unlocked");
        }
        public static void showLeaderboard(string leaderboardId) => Debug.Log("PlayGameServices: would show leaderboard " + leaderboardId);
        public static void showAchievements() => Debug.Log("PlayGameServices: would show achievements");

        internal static void Reset() { bestScores.Clear(); achievements.Clear(); }
    }
}
