// Stand-in for the Steam client behind Facepunch.Steamworks: a client in memory, with only the
// members that this project calls.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// The Steam client's lifetime.
    /// </summary>
    public static class SteamClient
    {
        public static bool IsValid { get; private set; }

        public static bool NotStartedThroughSteam { get; set; }

        public static void Init(uint appid, bool asyncCallbacks)
        {
            if (appid == 0)
            {
                throw new Exception("Steam needs an app id");
            }

            IsValid = true;
        }

        public static void Shutdown()
        {
            IsValid = false;
        }

        public static bool RestartAppIfNecessary(uint appid)
        {
            return NotStartedThroughSteam;
        }

        public static void RunCallbacks()
        {
            // No callbacks are pending without Steam.
        }
    }

    /// <summary>
    /// The app as Steam knows it.
    /// </summary>
    public static class SteamApps
    {
        public static string GameLanguage { get; set; } = "english";
    }

    /// <summary>
    /// The user's stats on Steam.
    /// </summary>
    public static class SteamUserStats
    {
        public static List<Data.Achievement> Achievements { get; } = new List<Data.Achievement>();
    }
}

namespace Steamworks.Data
{
    /// <summary>
    /// One of the app's achievements; State is true when it is unlocked.
    /// </summary>
    public class Achievement
    {
        public Achievement(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }

        public bool State { get; set; }

        public void Clear()
        {
            State = false;
        }
    }
}
