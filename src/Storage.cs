namespace SoldeNix.PlatformServices
{
    /// <summary>
    /// Save storage opened on a drive path.
    /// </summary>
    public class Storage
    {
        public Storage(string drive)
        {
            Drive = drive;
        }

        public string Drive { get; }
    }
}
