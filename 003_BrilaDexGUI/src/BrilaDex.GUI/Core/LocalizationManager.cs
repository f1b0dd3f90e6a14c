using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Core
{
    public class LocalizationManager
    {
        private IEnumerable<string> resourcesToLookForCombination;

        public event EventHandler<SettingsUpdatedEventArgs> OnLanguageChanged;

        public ResourceDictionary CurrentDictionary { get; private set; }

        public LocalizationManager()
        {
            resourcesToLookForCombination = new List<string>
            {
                "pack://application:,,,/BrilaDex.GUI;component/App_Resources/Languages/{0}.xaml",
                "pack://application:,,,/BrilaDex.GUI;component/App_Resources/Languages/Region/{0}.xaml",
            };

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            CleanUp();
        }

        private void CleanUp()
        {

        }

        private ResourceDictionary GetDefaultResourceDictionary()
        {
            var resourceDictionary = new ResourceDictionary();

            foreach (var dictionary in GetApplicationAppLanguagesDictionaries())
            {
                resourceDictionary.MergedDictionaries.Add(dictionary);
            }

            return resourceDictionary;
        }

        private IEnumerable<ResourceDictionary> GetApplicationAppLanguagesDictionaries()
        {
            return Application.Current.Resources.MergedDictionaries.Where(p => p.Source != null && p.Source.OriginalString.Contains("App_Resources/Languages"));
        }

        private List<ResourceDictionary> GetApplicationResourcesDictionariesForDeletion()
        {
            var mergedDictionariesToRemove = new List<ResourceDictionary>();
            // Look throug all merged dictionaries
            foreach (var dictionary in Application.Current.Resources.MergedDictionaries)
            {
                // Check if it has a source
                if (dictionary.Source != null)
                {
                    // Get the index of where the language starts inside the string
                    var indexA = dictionary.Source.OriginalString.IndexOf("Languages/") + "Languages/".Length;
                    // Get the last index of the property name
                    var indexC = dictionary.Source.OriginalString.IndexOf(".xaml");
                    // Make sure the property has a name
                    if (indexC >= indexA)
                    {
                        // Get the property name by substringing it
                        var dictionaryLanguage = dictionary.Source.OriginalString.Substring(indexA, indexC - indexA);
                        dictionaryLanguage = dictionaryLanguage.Substring(dictionaryLanguage.LastIndexOf('/') + 1);
                        // Look for the supported resources
                        foreach (var resource in resourcesToLookForCombination)
                        {
                            // As all the public resources have the same naming convention, we check to see if the found name is one of our public resources
                            if (string.Format(resource, dictionaryLanguage).Replace(@"\", "/").Equals(dictionary.Source.OriginalString))
                            {
                                // Found it, get rid of it
                                mergedDictionariesToRemove.Add(dictionary);
                            }
                        }
                    }
                }
            }

            return mergedDictionariesToRemove;
        }

        private IEnumerable<ResourceDictionary> GenerateResourceDictionaries(string cultureName)
        {
            var newSupportedDictionaries = new List<ResourceDictionary>();

            // Look through all the supporated resources
            foreach (var resource in resourcesToLookForCombination)
            {
                var dictionary = new ResourceDictionary();
                // Try to create the dictionary
                try
                {
                    // Add the source
                    dictionary.Source = new Uri(string.Format(resource, cultureName), UriKind.Absolute);
                }
                catch
                {
                    var resourcePath = string.Format(resource, Constants.LanguageConstants.EnglishLanguage.TwoLetterISOLanguageName);
                    resourcePath = resourcePath.Replace(@"\", "/");
                    dictionary.Source = new Uri(resourcePath, UriKind.Absolute);
                }
                // Add the dictionary in the collection
                newSupportedDictionaries.Add(dictionary);
            }

            return newSupportedDictionaries;
        }

        public void SetApplicationCulture(CultureInfo value)
        {
            // Set the culture
            Thread.CurrentThread.CurrentCulture = value;
            Thread.CurrentThread.CurrentUICulture = value;

            // Create the new dictionaries from the parent culture
            var newDicts = GenerateResourceDictionaries(value.Parent.Name).ToList();
            var oldDicts = GetApplicationResourcesDictionariesForDeletion();

            UtilityMethods.RunInDispatcherThread(() =>
            {
                // Nothing to replace without dictionaries selected for deletion
                if (oldDicts == null)
                {
                    return;
                }

                // Look for all the indexes
                var indexes = new List<int>();
                foreach (var dict in oldDicts)
                {
                    indexes.Add(Application.Current.Resources.MergedDictionaries.IndexOf(dict));
                }

                // Replace each old dictionary with the new one at the same position
                for (var i = 0; i < indexes.Count; i++)
                {
                    Application.Current.Resources.MergedDictionaries.RemoveAt(indexes[i]);
                    Application.Current.Resources.MergedDictionaries.Insert(indexes[i], newDicts[i]);
                }
            }, null);

            // Set the new language dictionary
            CurrentDictionary = GetDefaultResourceDictionary();

            // Let other parts know that we are done updating the language
            RaiseLanguageChanged(new SettingsUpdatedEventArgs(false, true, false));
        }

        private void RaiseLanguageChanged(SettingsUpdatedEventArgs args)
        {
            if (OnLanguageChanged != null)
            {
                OnLanguageChanged(this, args);
            }
        }
    }
}
