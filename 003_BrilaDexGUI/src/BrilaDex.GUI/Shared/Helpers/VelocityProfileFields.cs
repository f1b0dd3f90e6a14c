using System.Globalization;

namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// The number a field of a velocity profile line (Profile.csv) holds.
    /// </summary>
    public static class VelocityProfileFields
    {
        public static double ToFloat(this string value)
        {
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
