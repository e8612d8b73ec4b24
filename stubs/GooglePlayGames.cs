// Stand-in for the Google Play Games plug-in's sign-in and leaderboard service. Signing in works
// while the phone's network is reachable; boards keep each signed-in player's best score in memory
// and ShowLeaderboardUI prints a board to the console. Not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; }

        public bool authenticated { get; private set; }

        public ILocalUser localUser => this;

        /// <summary>Each start of the app begins signed out.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = Application.internetReachability != NetworkReachability.NotReachable;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && (!boards.TryGetValue(board, out long best) || score > best)) boards[board] = score;
            callback(authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine($"Leaderboard {board}: " + (boards.TryGetValue(board, out long best) ? $"you {best}" : "no scores"));
        }
    }
}
