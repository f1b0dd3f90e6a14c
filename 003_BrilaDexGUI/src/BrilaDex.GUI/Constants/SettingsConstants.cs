using System.Globalization;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// Default language of the client settings.
    /// </summary>
    public static class LanguageConstants
    {
        public static CultureInfo EnglishLanguage => new CultureInfo("en-US");
    }

    /// <summary>
    /// Default theme (skin) of the client settings.
    /// </summary>
    public static class SkinConstants
    {
        public static string BlackSkin => nameof(BrilaDexThemes.DarkMatter);
    }
}
