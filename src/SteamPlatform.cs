/*
 * Adapts the Steamworks client to the IPlatform interface as a Unity component. Initialize starts
 * the Steam client with the serialized app ID and records the result in InitializationStatus.
 * Update then dispatches pending Steam callbacks every frame while the component is active.
 * Achievement lookup and reset go through SteamUserStats, GetLanguage turns Steam's language name
 * into a short locale code, and storage opens by drive name only. The client is shut down by Quit,
 * or by OnApplicationQuit if it is still valid at exit.
 */
using System.Collections;
using System.IO;
using SoldeNix.ServiceLocator;
using Steamworks;
using Steamworks.Data;
using UnityEngine;

namespace SoldeNix.PlatformServices.Steam
{
    public class SteamPlatform : MonoBehaviour, IPlatform
    {
        /// <summary>
        /// Set in the Inspector; it must hold the game's Steam app ID before Initialize runs,
        /// because both SteamClient.Init and RestartAppIfNecessary read it.
        /// </summary>
        [SerializeField]
        private uint m_steamAppID;

        public uint SteamAppID
        {
            get => m_steamAppID;
            set => m_steamAppID = value;
        }

        /// <summary>
        /// Capability flags callers can check before using a feature; with SupportsUsers false, the
        /// user-based storage overload throws.
        /// </summary>
        public bool SupportsAchievements => true;
        public bool SupportsRichPresence => false;
        public bool SupportsUsers => false;
        public bool SupportsQuit => true;

        public string Name => "Steamworks Service";

        public IEnumerator Initialize()
        {
            try
            {
                // Init's exceptions are caught so a missing or failed Steam client yields a Failed
                // status rather than aborting the coroutine.
                Debug.Log("initializing app id: " + SteamAppID);
                SteamClient.Init(SteamAppID, true);
                InitializationStatus = ServiceInitializationStatus.Initialized;
            }
            catch (System.Exception exception)
            {
                InitializationStatus = ServiceInitializationStatus.Failed;
                Debug.Log("Steam client failed to init!");
                Debug.Log(exception.ToString());
            }

            // Runs after the try/catch whatever the init outcome; when Steam reports that the game
            // must be relaunched through it, the client is shut down and the application quits.
            if (SteamClient.RestartAppIfNecessary(SteamAppID))
            {
                SteamClient.Shutdown();
                Quit();
            }

            // Ends the coroutine at once, so callers that yield on it resume after one step.
            yield break;
        }

        public ServiceInitializationStatus InitializationStatus { get; private set; }

        /// <summary>
        /// Maps Steam's language API names to short locale codes, for example "brazilian" gives
        /// "pt-br" and "latam" gives "es-mx"; any name not listed falls back to "en".
        /// </summary>
        public string GetLanguage()
        {
            switch (SteamApps.GameLanguage)
            {
                case "arabic":
                    return "ar";
                case "bulgarian":
                    return "bg";
                case "schinese":
                    return "zh-CN";
                case "tchinese":
                    return "zh-TW";
                case "czech":
                    return "cs";
                case "danish":
                    return "da";
                case "dutch":
                    return "nl";
                case "english":
                    return "en";
                case "finnish":
                    return "fi";
                case "french":
                    return "fr";
                case "german":
                    return "de";
                case "greek":
                    return "el";
                case "hungarian":
                    return "hu";
                case "italian":
                    return "it";
                case "japanese":
                    return "ja";
                case "koreana":
                    return "ko";
                case "norwegian":
                    return "no";
                case "polish":
                    return "pl";
                case "portuguese":
                    return "pt";
                case "brazilian":
                    return "pt-br";
                case "romanian":
                    return "ro";
                case "russian":
                    return "ru";
                case "spanish":
                    return "es";
                case "latam":
                    return "es-mx";
                case "swedish":
                    return "sv";
                case "thai":
                    return "th";
                case "turkish":
                    return "tr";
                case "ukrainian":
                    return "uk";
                case "vietnamese":
                    return "vi";
                default:
                    return "en";
            }
        }

        public void Quit()
        {
            SteamClient.Shutdown();

            Application.Quit();
        }

        public void SetupRequiredData(object data)
        {
            
        }

        /// <summary>
        /// Unity calls this every frame, so Steam callbacks are processed on the main thread only
        /// while this component is enabled.
        /// </summary>
        private void Update()
        {
            SteamClient.RunCallbacks();
        }

        public void GetAchievement(IUser user, string achievementID, OnAchievementGet callback)
        {
            // Guards against calling SteamUserStats before the client has started, reporting
            // Failed with a null achievement.
            if (!SteamClient.IsValid)
            {
               Debug.Log("Error Updating achievement, Steam is not Running");
                callback?.Invoke(AchievementResult.Failed, null);
                return;
            }

            // Returns the first achievement whose identifier matches. If none matches, or the
            // client is not valid, the callback gets Failed.
            foreach (Steamworks.Data.Achievement steamworksAchievement in SteamUserStats.Achievements)
            {
                if (steamworksAchievement.Identifier != achievementID)
                {
                    continue;
                }

                callback?.Invoke(AchievementResult.Success, new Achievement(steamworksAchievement));
                return;
            }

            callback?.Invoke(AchievementResult.Failed, null);
        }

        /// <summary>
        /// Clears every achievement that SteamUserStats lists for the current Steam user.
        /// </summary>
        public void ResetAllAchievements()
        {
            foreach (Steamworks.Data.Achievement steamworksAchievement in SteamUserStats.Achievements)
            {
               steamworksAchievement.Clear();
            }
        }

        public bool SupportsPlayerPrefs => true;
        public bool RequiresAssociatedUser => false;
        public void InitializePlayerPrefs()
        {
        }

        public IEnumerator InitializePlayerPrefsAsync()
        {
            yield break;
        }

        public string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        /// <summary>
        /// Always reports Success, wrapping the given drive name in a Storage without checking it.
        /// </summary>
        public void OpenOrCreate(string drive, OnCreateStorage callback)
        {
            callback?.Invoke(StorageResult.Success, new Storage(drive));
        }

        /// <summary>
        /// Not supported because this platform has no user accounts.
        /// </summary>
        public void OpenOrCreate(IUser user, string name, OnCreateStorage callback)
        {
            throw new System.NotSupportedException();
        }

        private void OnApplicationQuit()
        {
            // Skips shutdown when the client never started or was already shut down, for example
            // after Quit.
            if (!SteamClient.IsValid)
            {
                return;
            }
            
            
                SteamClient.Shutdown();
        }

        public event PlatformSuspendEventHandler SuspendEvent;

        public event PlatformResumeEventHandler ResumeEvent;

        public event PlatformShutdownEventHandler ShutdownEvent;
    }
}
