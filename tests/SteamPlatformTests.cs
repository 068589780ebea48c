using System;
using SoldeNix.ServiceLocator;
using Steamworks;
using UnityEngine;
using Xunit;

namespace SoldeNix.PlatformServices.Steam.Tests
{
    /// <summary>
    /// Each job of SteamPlatform, with the stand-ins' static state set afresh for every test.
    /// </summary>
    public class SteamPlatformTests
    {
        private readonly SteamPlatform m_platform = new SteamPlatform { SteamAppID = 480 };

        public SteamPlatformTests()
        {
            SteamClient.Shutdown();
            SteamClient.NotStartedThroughSteam = false;
            SteamApps.GameLanguage = "english";
            SteamUserStats.Achievements.Clear();
            Application.QuitRequested = false;
        }

        /// <summary>
        /// Calls MoveNext until it returns false, so every step of initialization has run before
        /// the test asserts.
        /// </summary>
        private void Initialize()
        {
            var routine = m_platform.Initialize();
            while (routine.MoveNext())
            {
            }
        }

        [Fact]
        public void InitializeStartsSteamForTheAppID()
        {
            Initialize();

            Assert.Equal(ServiceInitializationStatus.Initialized, m_platform.InitializationStatus);
            Assert.True(SteamClient.IsValid);
        }

        [Fact]
        public void InitializeFailsForAppIDZero()
        {
            m_platform.SteamAppID = 0;

            Initialize();

            Assert.Equal(ServiceInitializationStatus.Failed, m_platform.InitializationStatus);
            Assert.False(SteamClient.IsValid);
        }

        [Fact]
        public void InitializeQuitsWhenSteamMustRelaunchTheGame()
        {
            // RestartAppIfNecessary returns this flag, so true means Steam would relaunch the
            // game; the test expects no valid client and a quit request.
            SteamClient.NotStartedThroughSteam = true;

            Initialize();

            Assert.False(SteamClient.IsValid);
            Assert.True(Application.QuitRequested);
        }

        /// <summary>
        /// The klingon row checks that an unmapped language falls back to "en", while the others
        /// show Steam names are translated, as schinese becomes zh-CN.
        /// </summary>
        [Theory]
        [InlineData("schinese", "zh-CN")]
        [InlineData("latam", "es-mx")]
        [InlineData("klingon", "en")]
        public void GetLanguageMapsSteamsLanguageToALocale(string steamLanguage, string locale)
        {
            SteamApps.GameLanguage = steamLanguage;

            Assert.Equal(locale, m_platform.GetLanguage());
        }

        [Fact]
        public void GetAchievementFindsOnlyAKnownIDWhileSteamIsValid()
        {
            var wanted = new Steamworks.Data.Achievement("ACH_B");
            SteamUserStats.Achievements.Add(new Steamworks.Data.Achievement("ACH_A"));
            SteamUserStats.Achievements.Add(wanted);
            string answers = "";
            OnAchievementGet callback = (result, achievement) =>
            {
                answers += result + " ";
                Assert.Same(result == AchievementResult.Success ? wanted : null,
                    ((Achievement)achievement)?.SteamworksAchievement);
            };

            // The first call comes before Initialize, so even a known ID must fail; the unknown ID
            // then fails too, and only the last call succeeds, giving "Failed Failed Success ".
            // The callback's Assert.Same checks that success wraps the very instance added and
            // that failure passes null.
            m_platform.GetAchievement(null, "ACH_B", callback);
            Initialize();
            m_platform.GetAchievement(null, "ACH_UNKNOWN", callback);
            m_platform.GetAchievement(null, "ACH_B", callback);

            Assert.Equal("Failed Failed Success ", answers);
        }

        [Fact]
        public void ResetAllAchievementsLocksEveryAchievement()
        {
            // Both start unlocked, and no Initialize is run, so the reset is expected to work
            // without a valid client.
            SteamUserStats.Achievements.Add(new Steamworks.Data.Achievement("ACH_A") { State = true });
            SteamUserStats.Achievements.Add(new Steamworks.Data.Achievement("ACH_B") { State = true });

            m_platform.ResetAllAchievements();

            Assert.All(SteamUserStats.Achievements, achievement => Assert.False(achievement.State));
        }

        [Fact]
        public void QuitShutsSteamDownAndQuitsTheApplication()
        {
            Initialize();

            m_platform.Quit();

            Assert.False(SteamClient.IsValid);
            Assert.True(Application.QuitRequested);
        }

        [Fact]
        public void OnApplicationQuitShutsAValidSteamDown()
        {
            Initialize();

            m_platform.SendMessage("OnApplicationQuit");

            Assert.False(SteamClient.IsValid);
        }

        [Fact]
        public void OpenOrCreateOpensStorageOnTheDriveButNotPerUser()
        {
            // The joined path serves as the drive; the per-user overload is expected to throw
            // NotSupportedException instead.
            string drive = m_platform.Combine("games", "saves");
            StorageResult? answer = null;
            Storage storage = null;

            m_platform.OpenOrCreate(drive, (result, opened) =>
            {
                answer = result;
                storage = opened;
            });

            Assert.Equal(StorageResult.Success, answer);
            Assert.Equal(drive, storage.Drive);
            Assert.Throws<NotSupportedException>(() => m_platform.OpenOrCreate(null, "saves", null));
        }
    }
}
