namespace BrilaDex.GUI.Shared.Properties
{
    public static partial class Resources
    {
        /// <summary>
        /// Log line of the plasma presets' apply-for-each: the number of parameters copied into every preset.
        /// </summary>
        public static string UpdatingPresetsWhereValuesChanged => "Updating the presets: {0} parameters changed";

        /// <summary>
        /// Log line after the apply-for-each: the number of parameters and of presets updated.
        /// </summary>
        public static string ModifiedPresetsReapplied => "{0} parameters applied to {1} presets";
    }

    /// <summary>
    /// Settings of BrilaDex.GUI.Shared: the time stamp appended to the name of a preset saved as new (it keeps the
    /// name a valid preset name).
    /// </summary>
    public sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string TimeDisplayFormat => " yyyy-MM-dd HH-mm-ss";
    }
}
