namespace BrilaDex.GUI.Plasma.Library
{
    using System.Collections.Generic;

    /// <summary>
    /// The numbered strings of the preset library (PresetLibrary.Text(n)): the element and attribute names of the
    /// library file (the layout the oxyfuel copy of the library writes: PlasmaPresetLibrary/Presets/Preset) and its log lines.
    /// </summary>
    internal sealed class StringTable
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 18620, "PlasmaPresetLibrary" },
            { 18650, "Presets" },
            { 18686, "Preset" },
            { 19754, "Presets" },
            { 18704, "PresetType" },
            { 18716, "ConsumablesType" },
            { 18750, "DistanceUnits" },
            { 18780, "CuttingTypeSet" },
            { 18812, "Name" },
            { 18824, "PlasmaCuttingSystem" },
            { 18866, "Amperage" },
            { 18886, "Material" },
            { 18906, "Thickness" },
            { 18928, "IsDefaultSetup" },
            { 18960, "Created" },
            { 18978, "Modified" },
            { 18998, "CuttingFeed" },
            { 6066, "ProbeStartHeight" },
            { 19018, "ProbeFeed" },
            { 6124, "PierceHeight" },
            { 6152, "PierceDelay" },
            { 6178, "CuttingHeight" },
            { 19042, "DurationArcTransfer" },
            { 19062, "RapidHeight" },
            { 19088, "ProbeRadius" },
            { 19122, "NozzleHeight" },
            { 19144, "VoltageDesired" },
            { 19176, "VoltageExcess" },
            { 6392, "VoltageDivider" },
            { 19224, "RegulationDelay" },
            { 19258, "SmartBurnHeight" },
            { 19282, "RegulationSpeed" },
            { 19302, "RegulationSpeedMin" },
            { 6566, "TubeDiameter" },
            { 6594, "ArcSlowdownRadius" },
            { 6632, "ArcSlowdownPercent" },
            { 19728, "1.0" },
            { 19738, "utf-8" },
            { 19326, "The preset library holds no presets" },
            { 19394, "LoadPresets()" },
            { 19444, "{0} is null or empty" },
            { 19492, "path" },
            { 19512, "The preset library cannot be read: {0}" },
            { 19584, "PresetLibrary" },
            { 19620, "Creating the preset library with {0} default presets" },
            { 19792, "Preset library saved: {0}" },
            { 19870, "Adding the {0} default presets missing from the preset library" },
            { 19978, "Preset library of the old layout moved under its root element" },
            { 20060, "MigrateDocument()" }
        };

        internal static StringTable Instance { get; } = new StringTable();

        internal string GetString(int id)
        {
            return Strings.TryGetValue(id, out var value) ? value : string.Empty;
        }
    }
}
