/*
 * Merges three Plasma style dictionaries into the application's resources each time localisation
 * is reloaded. Before merging, it removes one key from the first merged dictionary whose source
 * mentions "Localisation". Errors from either step are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// Plasma specific styles and resources
    /// </summary>
    internal class ResourceManager
    {
        #region Initialisation

        /// <summary>
        /// Pack URIs of the style dictionaries, merged in this order.
        /// </summary>
        private List<string> rdUris;
        internal ResourceManager()
        {
            // For keys defined in more than one file, WPF uses the dictionary merged last, so
            // Layout.xaml overrides Button.xaml, which overrides Form.xaml.
            rdUris = new List<string>();
            rdUris.Add("/BrilaDex.GUI.Plasma;component/Resources/Styles/General/Form.xaml");
            rdUris.Add("/BrilaDex.GUI.Plasma;component/Resources/Styles/General/Button.xaml");
            rdUris.Add("/BrilaDex.GUI.Plasma;component/Resources/Styles/General/Layout.xaml");

        }

        #endregion

        #region Methods

        /// <summary>
        /// Force the localisation based of current language.
        /// </summary>
        internal void ReloadLocalisation(System.Globalization.CultureInfo culture)
        {
            // The key is cleared before the styles are merged.
            ResetStaticLocalisation("StaticLocalisationKey");
            foreach (string uri in rdUris)
            {
                try
                {
                    // Setting Source loads the XAML, so a bad URI or markup throws here. The error
                    // is logged and the loop moves on to the next file.
                    ResourceDictionary r = new ResourceDictionary { Source = new Uri(uri, UriKind.RelativeOrAbsolute) };
                    if (r != null && r.Source != null)
                        Application.Current.Resources.MergedDictionaries.Add(r);
                }
                catch (Exception e)
                {
                    PMExceptionHandler.Log(e, PMExceptionHandler.Level.Error, "");
                }
            }
        }

        /// <summary>
        /// Removes the given key from the localisation dictionary.
        /// </summary>
        private void ResetStaticLocalisation(object dic)
        {
            try
            {
                if (Application.Current.Resources.Contains(dic))
                {
                    // If no merged dictionary matches, First inside FetchLocalisation throws, and
                    // the catch below logs it.
                    ResourceDictionary r = FetchLocalisation("Localisation");
                    if (r != null && r.Contains(dic))
                        Application.Current.Resources.MergedDictionaries.First(d => d == r).Remove(dic);
                }
            }
            catch (Exception e)
            {
                PMExceptionHandler.Log(e, PMExceptionHandler.Level.Error, "");
            }
        }

        /// <summary>
        /// Matches any substring of the source string and returns the earliest merged dictionary
        /// that contains it.
        /// </summary>
        private ResourceDictionary FetchLocalisation(string name)
        {
            return Application.Current.Resources.MergedDictionaries.Where(d => d.Source != null && d.Source.OriginalString.Contains(name)).First();
        }
        #endregion

    }
}
