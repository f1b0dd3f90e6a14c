using System.Configuration;

namespace BrilaDex.GUI.Oxyfuel.Properties
{
    /// <summary>
    /// The module's user settings: the folder the preset import dialog opens in, and whether preset values are shown
    /// converted to the client's distance units.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OxyfuelPresetsDefaultPath
        {
            get { return (string)this["OxyfuelPresetsDefaultPath"]; }
            set { this["OxyfuelPresetsDefaultPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ConvertPresetUnits
        {
            get { return (bool)this["ConvertPresetUnits"]; }
            set { this["ConvertPresetUnits"] = value; }
        }
    }
}
