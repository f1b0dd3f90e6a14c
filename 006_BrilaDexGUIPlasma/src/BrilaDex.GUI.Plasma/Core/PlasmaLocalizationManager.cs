using System;
using System.Globalization;
using System.Windows;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Plasma.Core
{
    /// <summary>
    /// The plasma module's language dictionary (Resources/Languages/{language}.xaml of this assembly): the texts the
    /// module's view models read. A language the module has no dictionary for gets the English one.
    /// </summary>
    public class PlasmaLocalizationManager
    {
        private const string DictionaryUri = "pack://application:,,,/BrilaDex.GUI.Plasma;component/Resources/Languages/{0}.xaml";
        private const string DefaultLanguage = "en";

        public ResourceDictionary LanguageDictionary { get; private set; } = new ResourceDictionary();

        public ResourceDictionary GetCurrentDictionary()
        {
            return LanguageDictionary;
        }

        public void SetCulture(CultureInfo culture)
        {
            try
            {
                LanguageDictionary = Load(culture.TwoLetterISOLanguageName);
            }
            catch (Exception exception) when (!PMExceptionHandler.IsCritical(exception))
            {
                LanguageDictionary = Load(DefaultLanguage);
            }
        }

        private static ResourceDictionary Load(string language)
        {
            return new ResourceDictionary { Source = new Uri(string.Format(DictionaryUri, language), UriKind.Absolute) };
        }
    }
}
