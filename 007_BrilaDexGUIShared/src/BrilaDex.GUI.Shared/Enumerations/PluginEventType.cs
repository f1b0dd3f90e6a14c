namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Event a plugin reports to the host
    /// </summary>
    public enum PluginEventType
    {
        None = 0,
        Connection,
        CheckIn,
        Activated,
        Executed,
        Deactivated,
        ActionRequest,
        ControlsAvailableRequest,
        RequestControlsSubscription
    }
}
