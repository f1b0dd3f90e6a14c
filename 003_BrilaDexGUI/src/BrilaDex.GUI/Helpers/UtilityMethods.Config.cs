using BrilaDex.GUI.Constants;

namespace BrilaDex.GUI.Helpers
{
    public static partial class UtilityMethods
    {
        public static bool GetBoolValue(string value, bool defaultValue = false)
        {
            return bool.TryParse(value, out var result) ? result : defaultValue;
        }

        public static int GetInt32(string value)
        {
            return GetInt32(value, PMConstants.Int32DefaultValue);
        }

        public static string GetValidString(string value)
        {
            return value ?? string.Empty;
        }
    }
}
