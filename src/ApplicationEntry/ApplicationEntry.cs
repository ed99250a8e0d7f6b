namespace ApplicationEntry
{
    /// <summary>
    /// The app's first object; holds the settings that come from the remote config.
    /// </summary>
    public class ApplicationEntry : SingletonMonoBehaviour<ApplicationEntry>
    {
        public Data.ReadWriteRemoteSettingData ReadWriteRemoteSettingData { get; } = new Data.ReadWriteRemoteSettingData();
    }
}
