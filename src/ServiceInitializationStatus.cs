namespace SoldeNix.ServiceLocator
{
    /// <summary>
    /// How far a service got with its initialization.
    /// </summary>
    public enum ServiceInitializationStatus
    {
        NotInitialized,
        Initialized,
        Failed
    }
}
