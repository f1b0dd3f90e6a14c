/*
 * Swaps the application's language resource dictionary to match a UI culture. The constructor
 * subscribes to the LocalizationManager from the IoC container, so both its language event and the
 * internal ChangeLanguage lead to UpdateLanguage. UpdateLanguage sets the thread's UI culture,
 * builds a dictionary for the parent language, and replaces the current language dictionary in the
 * application resources on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Plasma.ViewModels.UI
{
    /// <summary>
    /// The class handle the dictionary themes, by default the themes for
    /// this application are involved by default in App.xaml
    /// </summary>
    internal sealed class StyleViewModel
    {
        /// <summary>
        /// Null until the first update. After that it holds the first merged dictionary whose
        /// source contains Resources/Lang, read back after the swap is dispatched.
        /// </summary>
        public ResourceDictionary Dict { get; private set; }

        public StyleViewModel()
        {
            var language = SimpleIoc.Default.GetInstance<LocalizationManager>();
            language.OnLanguageChanged += ChangeLanguage;
        }

        /// <summary>
        /// Event handler to change the style when the language change
        /// </summary>
        /// <param name="sender">Object who called the event</param>
        /// <param name="e">Event args</param>
        private void ChangeLanguage(object sender, SettingsUpdatedEventArgs e)
        {
            // Events without LanguageUpdated set are ignored. The culture is taken from the
            // current thread, not from the event args.
            if (e.LanguageUpdated)
            {
                var culture = Thread.CurrentThread.CurrentUICulture;
                UpdateLanguage(culture);
            }
        }

        internal void ChangeLanguage(CultureInfo culture)
        {
            UpdateLanguage(culture);
        }

        private void UpdateLanguage(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;

            ResourceDictionary dict = new ResourceDictionary();

            // The file is chosen by the parent culture: en-GB has parent en, which gives
            // Theme/Resources/Lang/en.xaml. A culture whose parent is the invariant culture has an
            // empty parent name and falls back to uk.xaml.
            string parentName = culture.Parent.Name;
            if (parentName != "")
            {
                dict.Source =
                    new Uri(String.Format("Theme/Resources/Lang/{0}.xaml", culture.Parent.Name),
                        UriKind.Relative);
            }
            else
            {
                dict.Source = new Uri("Theme/Resources/Lang/uk.xaml", UriKind.Relative);
            }

            ResourceDictionary oldDict = FindLanguageDictionary();

            UtilityMethods.RunInDispatcherThread(() =>
            {
                // Change language (remove then add)
                if (oldDict != null)
                {
                    // Inserting at the old index keeps the dictionary's place in the merge order,
                    // where later dictionaries win on duplicate keys.
                    int ind = Application.Current.Resources.MergedDictionaries.IndexOf(oldDict);
                    Application.Current.Resources.MergedDictionaries.Remove(oldDict);
                    Application.Current.Resources.MergedDictionaries.Insert(ind, dict);
                }
                else
                {
                    Application.Current.Resources.MergedDictionaries.Add(dict);
                }
            }, null);

            Dict = FindLanguageDictionary();
        }

        private ResourceDictionary FindLanguageDictionary()
        {
            return Application.Current.Resources.MergedDictionaries.Where(d => d.Source != null &&
                       d.Source.OriginalString.Contains("Resources/Lang"))
                .FirstOrDefault();
        }
    }
}
