using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;

using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.ViewModels;

namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// Used to handle setting langauge option for application.
    /// </summary>
    internal partial class ViewLocatorBase
    {
        /// <summary>
        /// Handler that processes changes to settings in order to update the language settings of the application.
        /// </summary>
        public EventHandler<SettingsUpdatedEventArgs> SettingsUpdated { get; private set; }

        /// <summary>
        /// Resource Dictionary for language settings for client.
        /// </summary>
        public ResourceDictionary LanguageDictionary { get; private set; }

        /// <summary>
        /// Registers an event handler to update the language for the viewmodels when requested.
        /// </summary>
        public ViewLocatorBase()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                RegisterSettingsHandler();
            }
        }

        /// <summary>
        /// Sets the handler that processes settings updates.
        /// </summary>
        private void RegisterSettingsHandler()
        {
            this.SettingsUpdated = new EventHandler<SettingsUpdatedEventArgs>(UpdateSettings);
        }

        /// <summary>
        /// Handles updating the language for the client.
        /// </summary>
        /// <param name="culture"></param>
        internal void UpdateLanguage(System.Globalization.CultureInfo culture)
        {
            ChangeLanguage(culture);
        }

        /// <summary>
        /// Handles updating the language for the client.
        /// </summary>
        /// <param name="culture"></param>
        private void ChangeLanguage(System.Globalization.CultureInfo culture)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            ResourceDictionary oldDict = null;
            ResourceDictionary dict = new ResourceDictionary();
            string lang = culture.Parent.Name;
            
            if (lang == "en")
                dict.Source = new Uri(ResourceUriHelper.StringApp, UriKind.RelativeOrAbsolute);
            else
                dict.Source = new Uri(ResourceUriHelper.StringApp + ".Messages." + lang + ".xaml", UriKind.RelativeOrAbsolute);
            
            // search for existing dictionary in merged dictionaries so that it can be replaced
            oldDict = FindLanguageDictionary();
            
            //replace old dictionary at the same position so that language is updated, but other changes remain the same.
            UtilityMethods.RunInDispatcherThread(new Action(() =>
            {
                if (oldDict != null)
                {
                    int ind = ((ResourceDictionary)System.Windows.Application.Current.Resources).MergedDictionaries.IndexOf(oldDict);
                    ((ResourceDictionary)System.Windows.Application.Current.Resources).MergedDictionaries.Remove(oldDict);
                    ((ResourceDictionary)System.Windows.Application.Current.Resources).MergedDictionaries.Insert(ind, dict);
                }
                else
                {
                    ((ResourceDictionary)System.Windows.Application.Current.Resources).MergedDictionaries.Add(dict);
                }
            }), null);

            this.LanguageDictionary = FindLanguageDictionary();
        }

        /// <summary>
        /// Finds the language dictionary among the merged dictionaries of the application.
        /// </summary>
        /// <returns></returns>
        private ResourceDictionary FindLanguageDictionary()
        {
            return (from d in ((ResourceDictionary)System.Windows.Application.Current.Resources).MergedDictionaries
                    where d.Source != null && d.Source.OriginalString.Contains("StringApp")
                    select d).FirstOrDefault();
        }

        /// <summary>
        /// Event handler for settings being updated.  Will check type of update raised in order to process properly.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        void UpdateSettings(object d, SettingsUpdatedEventArgs e)
        {
            if (e.LanguageUpdated)
            {
                this.ChangeLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture);
                SimpleIoc.Default.GetInstance<OxyClientVisualState>().DoBlock();
            }
        }
    }
}
