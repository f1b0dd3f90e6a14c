namespace BrilaDex.GUI.Plasma.Library
{
    using System.Collections.Generic;
    using BrilaDex.GUI.Plasma.Models;
    using BrilaDex.GUI.Shared.Enumerations;

    /// <summary>
    /// The presets a new library starts with (and that are added back to a library that lacks them): one standard
    /// metric preset holding the default values of a preset.
    /// </summary>
    internal sealed class PresetFactory
    {
        internal const string DefaultPresetName = "Default";

        internal static PresetFactory Instance { get; } = new PresetFactory();

        internal List<Preset> GetPresetForMetric()
        {
            var metadata = new PresetMetadata(PresetType.Standard, DefaultPresetName)
            {
                DistanceUnits = DistanceUnits.Metric,
                IsDefaultSetup = true
            };
            return new List<Preset> { new Preset(metadata) };
        }
    }
}
