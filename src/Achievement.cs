namespace SoldeNix.PlatformServices.Steam
{
    /// <summary>
    /// An IAchievement that wraps one of Steam's achievements.
    /// </summary>
    public class Achievement : IAchievement
    {
        public Achievement(Steamworks.Data.Achievement steamworksAchievement)
        {
            SteamworksAchievement = steamworksAchievement;
        }

        public Steamworks.Data.Achievement SteamworksAchievement { get; }
    }
}
