using System;

namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Host visual state parameters pushed to the plugins; each name is the host state property it carries
    /// </summary>
    [Flags]
    public enum HostParameter
    {
        None = 0,
        CurrentHostParameter = 1,
        DeviceParameter = 2,
        PluginParameter = 4,
        LoadedModule = 8,
        All = CurrentHostParameter | DeviceParameter | PluginParameter | LoadedModule
    }
}
