using System;

namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Filter of the available control actions: the main controls are enabled always, the ones of a group need a selection first
    /// </summary>
    [Flags]
    public enum ControlActionFilter
    {
        None = 0,
        Empty = None,
        ActionFilterStatusEnabledAlways = 1,
        OnlyMainControlFromGroups = ActionFilterStatusEnabledAlways,
        ActionFilterSelectBeforeUse = 2
    }
}
