/*
 * Declares what a game asks of a platform: capability flags, a stepped Initialize with its status,
 * language, quitting, achievements, player prefs, path joining and save storage, plus suspend,
 * resume and shutdown events. Achievement lookups and storage opening are void and answer through
 * the OnAchievementGet and OnCreateStorage callbacks.
 */
using System.Collections;
using SoldeNix.ServiceLocator;

namespace SoldeNix.PlatformServices
{
    /// <summary>
    /// The services that a platform offers the game: achievements, language, storage and quitting.
    /// </summary>
    public interface IPlatform
    {
        bool SupportsAchievements { get; }
        bool SupportsRichPresence { get; }
        bool SupportsUsers { get; }
        bool SupportsQuit { get; }
        bool SupportsPlayerPrefs { get; }
        bool RequiresAssociatedUser { get; }
        string Name { get; }

        /// <summary>
        /// The caller steps the returned enumerator to the end, then reads InitializationStatus for
        /// the outcome.
        /// </summary>
        IEnumerator Initialize();
        ServiceInitializationStatus InitializationStatus { get; }
        string GetLanguage();
        void Quit();
        void SetupRequiredData(object data);
        void GetAchievement(IUser user, string achievementID, OnAchievementGet callback);
        void ResetAllAchievements();
        void InitializePlayerPrefs();
        IEnumerator InitializePlayerPrefsAsync();
        string Combine(params string[] paths);
        void OpenOrCreate(string drive, OnCreateStorage callback);
        void OpenOrCreate(IUser user, string name, OnCreateStorage callback);

        event PlatformSuspendEventHandler SuspendEvent;
        event PlatformResumeEventHandler ResumeEvent;
        event PlatformShutdownEventHandler ShutdownEvent;
    }
}
