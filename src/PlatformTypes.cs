namespace SoldeNix.PlatformServices
{
    /// <summary>
    /// A user signed in to the platform.
    /// </summary>
    public interface IUser
    {
    }

    /// <summary>
    /// An achievement as the platform holds it.
    /// </summary>
    public interface IAchievement
    {
    }

    /// <summary>
    /// The outcome of asking for an achievement.
    /// </summary>
    public enum AchievementResult
    {
        Success,
        Failed
    }

    /// <summary>
    /// The outcome of opening storage.
    /// </summary>
    public enum StorageResult
    {
        Success
    }

    /// <summary>
    /// Answers IPlatform.GetAchievement.
    /// </summary>
    public delegate void OnAchievementGet(AchievementResult result, IAchievement achievement);

    /// <summary>
    /// Answers IPlatform.OpenOrCreate.
    /// </summary>
    public delegate void OnCreateStorage(StorageResult result, Storage storage);

    /// <summary>
    /// Raised when the platform suspends the game.
    /// </summary>
    public delegate void PlatformSuspendEventHandler();

    /// <summary>
    /// Raised when the platform resumes the game.
    /// </summary>
    public delegate void PlatformResumeEventHandler();

    /// <summary>
    /// Raised when the platform shuts the game down.
    /// </summary>
    public delegate void PlatformShutdownEventHandler();
}
