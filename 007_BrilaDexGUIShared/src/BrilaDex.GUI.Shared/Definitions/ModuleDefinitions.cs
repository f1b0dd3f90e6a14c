namespace BrilaDex.GUI.Shared.Definitions
{
    /// <summary>
    /// How a module is loaded.
    /// </summary>
    public enum ModuleLoadFlags
    {
        Default
    }
}

namespace BrilaDex.GUI.Shared.Enumerations.BrilaDexNative
{
    /// <summary>
    /// Hardware platform a module name is suffixed with.
    /// </summary>
    public enum HWPlatfrom
    {
        None
    }
}
