namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// Texts of the plasma module (the project has no .resx): the module id ModuleManager checks, the units of the
    /// preset parameters (a distance unit is converted to the selected units) and the validation message.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The module's unique id: ModuleManager refuses a module whose id is not a GUID.
        /// </summary>
        internal static string lr_Module_BrilaDex_GUI_Plasma => "b488d749-13cb-47a3-9bd4-ab3a10c4c6d8";

        internal static string UnitVoltage => "V";

        internal static string UnitVoltageSignalDelay => "s";

        internal static string UnitUnitFollowerSmartBurnHeight => "mm";

        internal static string UnitSpeed => "mm/min";

        internal static string textValidationRuleLessThan100 => " must be shorter than ";
    }
}
