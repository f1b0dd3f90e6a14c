using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// PmControls as the PresetViewModel pieces read it: the selected distance units (the client's system settings)
    /// under Settings.Units.CurrentUnits, Settings.Display.DistanceUnits, Settings.General.DistanceUnits and
    /// Settings.Machine.Units, the conversion of a value between units, and the client's settings (Module).
    /// </summary>
    internal sealed class PresetControls
    {
        private readonly PmControls controls;

        internal PresetControls(PmControls controls)
        {
            this.controls = controls;
        }

        internal PresetControls Settings => this;

        internal PresetControls Units => this;

        internal PresetControls Display => this;

        internal PresetControls General => this;

        internal PresetControls Machine => this;

        internal DistanceUnits CurrentUnits => controls.ClientSettings.System.DistanceUnits;

        internal DistanceUnits DistanceUnits => CurrentUnits;

        internal ClientConfig Module => controls.ClientSettings;

        public static implicit operator DistanceUnits(PresetControls settings) => settings.CurrentUnits;

        internal double ConvertDistance(DistanceUnits from, DistanceUnits to, double value, bool inversed)
        {
            return controls.ConvertControlValue(from, to, value, inversed);
        }

        internal double ConvertUnits(DistanceUnits from, DistanceUnits to, double value, bool inversed)
        {
            return controls.ConvertControlValue(from, to, value, inversed);
        }
    }
}
