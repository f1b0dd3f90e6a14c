using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace BrilaDex.Plugins.Pendant.Resources
{
    /// <summary>
    /// Puts the plug-in's language dictionary (Resources/Languages/lang.{culture}.xaml, English when the culture has none)
    /// into the application's resources, where PendantLocalizationManager and the views find it.
    /// </summary>
    public class PendantResourceManager
    {
        private const string LanguageTemplate = "pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Languages/lang.{0}.xaml";
        private static readonly string[] Languages = { "en" };

        public PendantResourceManager()
        {
            if (Application.Current == null || Application.Current.Resources.MergedDictionaries
                    .Any(d => d.Source != null && d.Source.OriginalString.Contains("Resources/Languages/lang.")))
                return;

            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (!Languages.Contains(language))
                language = Languages[0];
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri(string.Format(LanguageTemplate, language), UriKind.Absolute)
            });
        }
    }

    /// <summary>
    /// Puts the host's theme (BrilaDex.GUI.Shared's Themes/{id}/Theme.xaml) into the application's resources.
    /// </summary>
    public class PendantThemeManager
    {
        private const string ThemeTemplate = "pack://application:,,,/BrilaDex.GUI.Shared;component/Resources/Themes/{0}/Theme.xaml";

        public string CurrentThemeId { get; private set; }

        public PendantThemeManager()
        {
            ApplyTheme(Constants.PluginConstants.FallbackThemeId);
        }

        public void ApplyTheme(string themeId)
        {
            if (Application.Current == null)
                return;
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri(string.Format(ThemeTemplate, themeId), UriKind.Absolute)
            });
            CurrentThemeId = themeId;
        }
    }
}
