using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// Unit helpers of the preset parameters: a parameter whose unit is a distance (mm, mm/min) is shown in the
    /// selected units and stored in the preset's units.
    /// </summary>
    internal static class PmHelper
    {
        /// <summary>
        /// Values closer than this are the same value.
        /// </summary>
        internal static double Epsilon => SharedConstants.DoubleValueDifference;

        internal static bool IsDistanceUnit(string unit)
        {
            return unit != null && (unit.StartsWith("mm") || unit.StartsWith("in"));
        }

        internal static double ConvertDistance(PresetControls controls, DistanceUnits from, DistanceUnits to, double value, bool inversed)
        {
            return controls.ConvertDistance(from, to, value, inversed);
        }
    }

    /// <summary>
    /// The tolerance of the preset parameters under the names the PresetViewModel pieces use (PmHelper.Epsilon).
    /// </summary>
    internal static class MathConstants
    {
        internal static double DoubleEpsilon => PmHelper.Epsilon;
    }

    /// <inheritdoc cref="MathConstants"/>
    internal static class Constants
    {
        internal static double Tolerance => PmHelper.Epsilon;
    }

    /// <inheritdoc cref="MathConstants"/>
    internal static class Constant
    {
        internal static double VelocityEpsilon => PmHelper.Epsilon;
    }
}
