namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Represents all the possible states in a plugin's life cycle.
    /// </summary>
    public enum PluginActualState : byte
    {
        /// <summary>
        /// Unknown is 0, so an unset field reads as Unknown. The backing type is byte.
        /// </summary>
        Unknown,
        Activating,
        Activated,
        Executing,
        Executed,
        Deactivating,
        Deactivated,
        Failed
    }
}
