/*
 * Keeps the application's language resource dictionaries in step with the chosen culture.
 * SetApplicationCulture sets the dispatcher thread's cultures and builds one dictionary per path
 * template for the parent culture. It swaps those into the application's merged dictionaries at
 * the positions of the current language ones, then rebuilds CurrentDictionary and raises
 * LanguageChanged.
 */
using BrilaDex.GUI.Shared.Helpers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Globalization;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace BrilaDex.Plugins.Pendant.Core
{
    public class PendantLocalizationManager
    {
        public event EventHandler<EventArgs> LanguageChanged;
        protected void OnLanguageChanged()
        {
            if (null != LanguageChanged)
            {
                LanguageChanged(this, new EventArgs());
            }
        }

        private ResourceDictionary _currentDictionary;
        public ResourceDictionary CurrentDictionary => _currentDictionary;

        public CultureInfo GetCurrentCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // culture starts as the calling thread's value and is replaced by the dispatcher
            // thread's UI culture when the delegate runs.
            HelperMethods.RunInDispatcherThread(() =>
            {
                culture = Thread.CurrentThread.CurrentUICulture;
            });
            return culture;
        }

        /// <summary>
        /// The shared template comes first, then the plugin one, and {0} receives the culture name.
        /// The i-th current language dictionary is swapped for the i-th entry built from this list,
        /// so the two orders must match.
        /// </summary>
        IEnumerable<string> langPathTemplates = new List<string> { "pack://application:,,,/BrilaDex.GUI.Shared;component/Resources/Languages/lang.{0}.xaml", "pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Languages/lang.{0}.xaml" };

        public PendantLocalizationManager()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            _currentDictionary = GetMergedDictionary();
        }

        private ResourceDictionary GetMergedDictionary()
        {
            var outputDictionary = new ResourceDictionary();
            var currentDictionaries = GetCurrentDictionaries();
            foreach (var dict in currentDictionaries)
            {
                // The existing instances are merged, so CurrentDictionary wraps what the
                // application currently holds.
                outputDictionary.MergedDictionaries.Add(dict);
            }
            return outputDictionary;
        }

        private IEnumerable<ResourceDictionary> GetCurrentDictionaries()
        {
            // This is a lazy query, evaluated against the collection each time it is enumerated.
            return Application.Current.Resources.MergedDictionaries.
            Where(d => { return d.Source != null && d.Source.OriginalString.Contains("Resources/Languages/lang."); });
        }

        private IEnumerable<ResourceDictionary> PrepareDictionariesForCulture(string cultureString)
        {
            var output = new List<ResourceDictionary>();
            foreach (var template in langPathTemplates)
            {
                var dict = new ResourceDictionary();
                try
                {
                    dict.Source = new Uri(String.Format(template, cultureString), UriKind.Absolute);
                }
                catch
                {
                    // If loading for the culture fails, the template is formatted with an empty
                    // name and the double dot is collapsed, so lang..xaml becomes lang.xaml.
                    var newUri = String.Format(template, String.Empty).Replace("..", ".");
                    dict.Source = new Uri(newUri, UriKind.Absolute);
                }
                output.Add(dict);
            }
            return output;
        }

        private ResourceDictionary GetCurrentDictionary()
        {
            var mergedDicts = Application.Current.Resources;
            // First throws InvalidOperationException when no language dictionary is merged.
            return Application.Current.Resources.MergedDictionaries.
            Where(d => { return d.Source != null && d.Source.OriginalString.Contains("Resources/Languages/lang."); }).First();
        }

        public void SetApplicationCulture(CultureInfo value)
        {
            HelperMethods.RunInDispatcherThread(() =>
            {
                Thread.CurrentThread.CurrentCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
            });

            // The parent culture's name is used, so de-DE loads the de dictionaries.
            var newDicts = PrepareDictionariesForCulture(value.Parent.Name).ToList();
            var oldDicts = GetCurrentDictionaries();
            HelperMethods.RunInDispatcherThread(() =>
            {
                if (oldDicts != null)
                {
                    // All indexes are collected before any change, because changing
                    // MergedDictionaries while the lazy query is being enumerated would throw.
                    var ind = new List<int>();
                    foreach (var dict in oldDicts)
                    {
                        ind.Add(Application.Current.Resources.MergedDictionaries.IndexOf(dict));
                    }
                    var cnt = ind.Count;
                    for (var i = 0; i < cnt; i++)
                    {
                        // Removing and inserting at the same index keeps lookup precedence among
                        // the merged dictionaries unchanged.
                        Application.Current.Resources.MergedDictionaries.RemoveAt(ind[i]);
                        Application.Current.Resources.MergedDictionaries.Insert(ind[i], newDicts[i]);
                    }
                }
            });
            _currentDictionary = GetMergedDictionary();
            OnLanguageChanged();
        }
    }
}
