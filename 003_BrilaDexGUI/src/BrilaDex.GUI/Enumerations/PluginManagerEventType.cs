namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Represents the possible events being fired by plugin managers. This info can be used to update the UI accordingly.
    /// </summary>
    public enum PluginManagerEventType : byte
    {
        /// <summary>
        /// Unknown is 0, so an unset field reads as Unknown. The backing type is byte.
        /// </summary>
        Unknown,
        PluginsAvailable,
        PluginStateChanged,
        PluginInstallationFailed
    }
}
