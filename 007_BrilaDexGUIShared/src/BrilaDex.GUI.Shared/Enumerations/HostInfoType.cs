namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Kind of payload the host sends to a plugin in a HostInfoContext
    /// </summary>
    public enum HostInfoType
    {
        ControlChange = 0,
        ControlsState = ControlChange,
        VisualStateUpdate = 1,
        HostVisualState = VisualStateUpdate,
        AvailableControls = 2,
        ControlActionsAvailable = AvailableControls
    }
}
