/*
 * Builds the list of WPF themes, each backed by a Theme.xaml resource dictionary, and swaps the
 * active theme's dictionaries into the application's merged resources at runtime. The constructor
 * resolves PmControls from the IoC container and loads the themes. Any theme whose dictionary
 * fails to load is dropped, and a default theme is prepared from two fixed dictionaries.
 * UpdateNames replaces theme names with localized strings from a given dictionary. ApplyTheme
 * gathers the requested theme's dictionaries, falling back to the default's, puts them in place of
 * the ThemeResourceDictionary entries already merged, and stores the theme id in client settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Core
{
    public class ThemeManager
    {
        private readonly PmControls _pmControls;
        private ThemeEntity _defaultTheme;
        public ThemeEntity CurrentTheme { get; private set; }
        public List<ThemeEntity> AvailableThemes { get; private set; }
        private readonly List<Uri> _defaultResources;

        public ThemeManager()
        {
            _defaultResources = new List<Uri>
            {
                new Uri("/BrilaDex.GUI.Styles;component/styles.xaml", UriKind.Relative),
                new Uri("/BrilaDex.GUI.Shared;component/UIResources.xaml", UriKind.Relative)
            };

            // In the designer nothing below runs, so _pmControls, AvailableThemes and CurrentTheme
            // stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            LoadDefault();
        }

        private void LoadDefault()
        {
            AvailableThemes = ThemesListBuilder.GetThemes().ToList();
            var invalidThemes = new List<ThemeEntity>();
            foreach (var th in AvailableThemes)
            {
                // This dictionary only checks that Theme.xaml loads; setting Source throws if it
                // cannot, and only the Uri is kept on the theme.
                ResourceDictionary mainDic = new ResourceDictionary();
                try
                {
                    Uri oDicRes = new Uri(string.Format("/BrilaDex.GUI.Shared;component/Resources/Themes/{0}/Theme.xaml", th.ThemeId), UriKind.Relative);
                    mainDic.Source = oDicRes;
                    th.Resources.Add(oDicRes);
                }
                catch
                {
                    invalidThemes.Add(th);
                }
            }

            // Removal happens after the loop because removing from a List while enumerating it
            // throws InvalidOperationException.
            foreach (var th in invalidThemes)
            {
                AvailableThemes.Remove(th);
            }
            // The default theme is a separate instance from any AvailableThemes entry with the
            // same id. Only the name is copied, and its resources are the two fixed dictionaries
            // rather than a Theme.xaml.
            _defaultTheme = new ThemeEntity(BrilaDexThemes.Default);

            var defaultEntry = AvailableThemes.FirstOrDefault(th => th.ThemeId.Equals(_defaultTheme.ThemeId));
            if (defaultEntry != null)
            {
                _defaultTheme.Name = defaultEntry.Name;
            }
            foreach (var uri in _defaultResources)
            {
                _defaultTheme.Resources.Add(uri);
            }
            // If every theme failed to load, the list holds just the default, so it is never
            // empty.
            if (AvailableThemes.Count == 0)
            {
                AvailableThemes.Add(_defaultTheme);
            }
            CurrentTheme = _defaultTheme;
        }

        public void UpdateNames(ResourceDictionary curDict)
        {
            string oName = null;
            foreach (ThemeEntity th in this.AvailableThemes)
            {
                // For a theme with id Dark the key is BrilaDex.GUI_I18N.Resources.Themes.Dark. A
                // missing or empty value leaves the existing name unchanged.
                oName = curDict[string.Format("BrilaDex.GUI_I18N.Resources.Themes.{0}", th.ThemeId)] as string;
                if (string.IsNullOrEmpty(oName))
                {
                    continue;
                }
                th.Name = oName;
            }
            // The default theme is a separate object, so its name is synced from the matching list
            // entry here.
            _defaultTheme.Name = AvailableThemes.FirstOrDefault(th => th.ThemeId.Equals(_defaultTheme.ThemeId))?.Name ?? _defaultTheme.Name;
        }

        /// <summary>
        /// Loads the dictionaries of the first theme whose id matches. An unknown id, or any
        /// dictionary failing to load, yields an empty list, which ApplyTheme treats as a cue to
        /// use the default resources.
        /// </summary>
        private List<ThemeResourceDictionary> GetThemeResourcesFromId(string themeId)
        {
            List<ThemeResourceDictionary> themeResources = new List<ThemeResourceDictionary>();

            foreach (ThemeEntity thct in AvailableThemes)
            {
                if (thct.ThemeId.Equals(themeId))
                {
                    foreach (var u in thct.Resources)
                    {
                        ThemeResourceDictionary mainDicCT = new ThemeResourceDictionary();
                        try
                        {
                            mainDicCT.Source = u;
                            themeResources.Add(mainDicCT);
                        }
                        catch
                        {
                            themeResources.Clear();
                            break;
                        }
                    }
                    break;
                }
            }
            return themeResources;
        }

        public void ApplyTheme(string themeId)
        {
            // An unknown id gives null, which the overload below replaces with the default theme.
            ApplyTheme(AvailableThemes.FirstOrDefault(th => th.ThemeId.Equals(themeId)));
        }

        public void ApplyTheme(ThemeEntity theme)
        {
            // if the paramater theme is empty or null, we fallback to the default theme
            if (theme == null)
            {
                PMExceptionHandler.LogMessage("No se pudo cargar el tema", PMExceptionHandler.Level.Error, "");
                theme = _defaultTheme;
            }

            // if it is the current theme, we do not need to change it
            if (theme.Equals(CurrentTheme)) return;

            List<ThemeResourceDictionary> lDics = GetThemeResourcesFromId(theme.ThemeId);
            if (lDics.Count == 0)
            {
                foreach (var uri in _defaultTheme.Resources)
                {
                    ThemeResourceDictionary curDict = new ThemeResourceDictionary();
                    curDict.Source = uri;
                    lDics.Add(curDict);
                }
            }

            // Each merged ThemeResourceDictionary is replaced at its own index, so the order and
            // lookup precedence of the merged dictionaries is kept. Theme dictionaries at 3 and 5
            // receive lDics[0] and lDics[1]. lDics needs at least as many entries as there are
            // indexes, and any surplus new dictionaries are not added.
            List<int> lIndexes = (from oldDict in GetThemeDictionaries() select Application.Current.Resources.MergedDictionaries.IndexOf(oldDict)).ToList();
            int nCount = lIndexes.Count;
            for (int nCounter = 0; nCounter < nCount; nCounter++)
            {
                Application.Current.Resources.MergedDictionaries.RemoveAt(lIndexes[nCounter]);
                Application.Current.Resources.MergedDictionaries.Insert(lIndexes[nCounter], lDics[nCounter]);
            }

            // set the current theme
            CurrentTheme = theme;
            // Persists the chosen id in the client's visual settings.
            _pmControls.ClientSettings.Visual.CurrentTheme = theme.ThemeId;
        }

        /// <summary>
        /// Materialized with ToList so the indexes are taken from a fixed snapshot of the merged
        /// dictionaries.
        /// </summary>
        private static IEnumerable<ThemeResourceDictionary> GetThemeDictionaries()
        {
            return (from dictionary in Application.Current.Resources.MergedDictionaries.OfType<ThemeResourceDictionary>()
                    select dictionary).ToList();
        }
    }
}
