/*
 * Loads, saves, adds and removes plasma presets kept as XML files whose root element holds
 * metadata, growers, backgrounds and gradients sections. The static LoadPreset turns one file into
 * a Preset, and the instance LoadPreset wraps it with an open-file dialog and passes the result to
 * LoadSettings. SavePreset and AddNewPreset both build a Preset from the UI through ParseUiData
 * and reject it when PresetList already holds that name. Otherwise they fill a copy of
 * template.prst from the Plasma folder and write it to the target path. RemovePreset drops the
 * entry named like the current Preset and then calls SaveChanges.
 */
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.XamlViews;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Plasma.PluginViews;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// View model for the <see cref="PresetWindow"/>. 
    /// </summary>
    public partial class PresetViewModel : ViewModelBase
    {
        #region Preset Commands

        #region LoadPreset

        /// <summary>
        /// Load the preset from file.
        /// </summary>
        /// <param name="targetPath">The path to the preset file the be loadedd.</param>
        /// <returns></returns>
        public static Preset LoadPreset(string targetPath)
        {
            PMExceptionHandler.LogMessage("LoadPreset(): " + targetPath, PMExceptionHandler.Level.Outline);

            // Load the plasma preset.
            try
            {
                // A missing file or malformed XML throws here, and a missing element makes a later
                // .Value access throw; the catch below handles both cases.
                XDocument file = XDocument.Load(targetPath);
                XElement presetData = file.Element("root");

                var info = presetData.Element("metadata");
                // Categories come from every category child of metadata, so a file without any
                // gives an empty list rather than an error.
                var metadata = new PresetMetadata(
                    name: info.Element("name").Value,
                    authors: info.Element("authors").Value,
                    comments: info.Element("comments").Value,
                    categories: info.Elements("category").Select(c => c.Value).ToList());

                var theme = PMPlasma.ParsePresetData(presetData.Element("growers"));

                // Backgrounds is the only section parsed with dataStartIndex set to 1; growers and
                // gradients use the method's default.
                var backgrounds = PMPlasma.ParsePresetData(presetData.Element("backgrounds"), dataStartIndex: 1);
                var fireThemes = PMPlasma.ParsePresetData(presetData.Element("gradients"));


                var result = new Preset(metadata)
                {
                    ThemeLayout = theme,
                    BackgroundLayout = backgrounds,
                    FireThemeLayout = fireThemes
                };
                PMExceptionHandler.LogMessage("LoadPreset() OK", PMExceptionHandler.Level.Info);

                return result;
            }
            catch (Exception ex)
            {
                // Every failure is logged and then rethrown as a plain Exception that carries the
                // path in its message and the cause as its inner exception, so callers handle a
                // single exception type.
                PMExceptionHandler.LogMessage("LoadPreset() Error Loading from file: " + targetPath, PMExceptionHandler.Level.Outline);
                PMExceptionHandler.LogException(ex);

                throw new Exception($"Error Loading from file: {targetPath}", ex);
            }
        }

        /// <summary>
        /// Load a preset from file and display it.
        /// </summary>
        public void LoadPreset()
        {
            PMExceptionHandler.LogMessage("LoadPreset()", PMExceptionHandler.Level.Outline);

            var dlg = new OpenFileDialog
            {
                DefaultExt = ".prst",
                Filter = "Preset Files|*.prst",
                Title = "Load Plasma Preset",
                InitialDirectory = VNPaths.Plasma
            };


            // The dialog's nullable result is cast to bool; a cancelled dialog gives false, so
            // nothing is loaded.
            bool dlgResult = (bool)dlg.ShowDialog();
            // The suffix 200 marks a chosen file and 404 marks a cancelled dialog in the log.
            PMExceptionHandler.LogMessage("LoadPreset(dlg)" + (dlgResult ? "200" : "404"), PMExceptionHandler.Level.Info);
            if (dlgResult)
            {
                PMExceptionHandler.LogMessage("LoadPreset(): " + dlg.FileName, PMExceptionHandler.Level.Info);
                // Load errors are not caught here and reach the caller, and LoadSettings runs only
                // after the file has parsed completely.
                var loadedPreset = LoadPreset(dlg.FileName);
                LoadSettings(loadedPreset);
            }
        }
        #endregion

        #region SavePreset
        /// <summary>
        /// Saves the current preset to file.
        /// </summary>
        /// <returns>Returns whether the saving operation was successfull.</returns>
        public bool SavePreset()
        {
            PMExceptionHandler.LogMessage("SavePreset()", PMExceptionHandler.Level.Outline);

            // The suggested file name is the current preset's name, but the duplicate check below
            // uses the name that ParseUiData returns.
            var dlg = new SaveFileDialog
            {
                DefaultExt = ".prst",
                Filter = "Preset Files|*.prst",
                Title = "Save Plasma Preset",
                InitialDirectory = VNPaths.Plasma,
                FileName = Preset.Metadata.Name
            };
            bool dlgResult = (bool)dlg.ShowDialog();
            PMExceptionHandler.LogMessage("SavePreset(), dlgResult: " + dlgResult + ", filename: " + dlg.FileName, PMExceptionHandler.Level.Info);

            if (dlgResult)
            {
                // Check whether this preset already exits in the current Plasma preset library.
                bool alreadyPresent = false;
                var newPreset = ParseUiData(dlg.FileName);
                // The comparison is case-sensitive and the loop does not stop at the first match,
                // so "Blue" and "blue" count as different presets.
                foreach (var current in PresetList)
                {
                    if (current.Metadata.Name.Equals(newPreset.Metadata.Name))
                    {
                        alreadyPresent = true;
                    }
                }

                if (!alreadyPresent)
                {
                    // The template is read fresh on every save, so each file starts from the
                    // template's sections and then has its own values written over them.
                    var xmlDocument = XDocument.Load(VNPaths.Plasma + "\\template.prst");

                    var xmlRoot = xmlDocument.Element("root");
                    var metadata = xmlRoot.Element("metadata");
                    // SetElementValue replaces the child's value, or creates the child if the
                    // template lacks it.
                    metadata.SetElementValue("name", newPreset.Metadata.Name);
                    metadata.SetElementValue("authors", newPreset.Metadata.Authors);
                    metadata.SetElementValue("comments", newPreset.Metadata.Comments);
                    // The template's own categories are cleared first; otherwise they would appear
                    // alongside the preset's categories in the saved file.
                    metadata.Elements("category").Remove(); // remove all category elements
                    foreach (var category in newPreset.Metadata.Categories)
                    {
                        metadata.Add(new XElement("category", category));
                    }

                    var theme = newPreset.ThemeLayout;
                    var fire = newPreset.FireThemeLayout;

                    // Insert theme data in the xml. Lines and cols must be the same for all objects.
                    var xmlTheme = xmlRoot.Element("growers");
                    // Only the growers and gradients sections are written, so the backgrounds
                    // section keeps whatever the template holds.
                    PMPlasma.SerializePreset(xmlTheme, theme);

                    var xmlFireTheme = xmlRoot.Element("gradients");
                    PMPlasma.SerializePreset(xmlFireTheme, fire);

                    // Save overwrites any existing file at the chosen path.
                    xmlDocument.Save(dlg.FileName);
                }
                else
                    return false;
            }
            // False means either a cancelled dialog or a duplicate name (returned above); true
            // means the file was written.
            return dlgResult;
        }


        #endregion

        #region AddNewPreset
        /// <summary>
        /// Saves a preset to the existing presets.
        /// </summary>
        /// <param name="path">Path to write the preset to.</param>
        /// <returns>Returns whether the saving operation was successfull.</returns>
        public bool AddNewPreset(string path)
        {
            // This follows the same steps as SavePreset, but it uses the path supplied by the
            // caller instead of showing a dialog.
            PMExceptionHandler.LogMessage("AddNewPreset()", PMExceptionHandler.Level.Outline);

            // Check whether this preset already exits in the current Plasma preset library.
            bool alreadyPresent = false;
            var newPreset = ParseUiData(path);
            foreach (var current in PresetList)
            {
                if (current.Metadata.Name.Equals(newPreset.Metadata.Name))
                {
                    alreadyPresent = true;
                }
            }

            if (!alreadyPresent)
            {
                var xmlDocument = XDocument.Load(VNPaths.Plasma + "\\template.prst");

                var xmlRoot = xmlDocument.Element("root");
                var metadata = xmlRoot.Element("metadata");
                metadata.SetElementValue("name", newPreset.Metadata.Name);
                metadata.SetElementValue("authors", newPreset.Metadata.Authors);
                metadata.SetElementValue("comments", newPreset.Metadata.Comments);
                metadata.Elements("category").Remove(); // remove all category elements
                foreach (var category in newPreset.Metadata.Categories)
                {
                    metadata.Add(new XElement("category", category));
                }

                var theme = newPreset.ThemeLayout;
                var fire = newPreset.FireThemeLayout;

                // Insert theme data in the xml. Lines and cols must be the same for all objects.
                var xmlTheme = xmlRoot.Element("growers");
                PMPlasma.SerializePreset(xmlTheme, theme);

                var xmlFireTheme = xmlRoot.Element("gradients");
                PMPlasma.SerializePreset(xmlFireTheme, fire);

                // This returns true only after the file has been written; an exception from
                // loading the template or from saving propagates to the caller.
                xmlDocument.Save(path);
                return true;
            }
            else
                return false;
        }
        #endregion
        #region RemovePreset
        /// <summary>
        /// Removes a preset from the current preset list and saves the changes.
        /// </summary>
        /// <returns>Returns whether the removal was succesful.</returns>
        public bool RemovePreset()
        {
            // Only the first entry with a matching name is removed; when no name matches,
            // FirstOrDefault yields null, and Remove then returns false as long as the list holds
            // no null entry.
            bool removed = PresetList.Remove(PresetList.FirstOrDefault(p => p.Metadata.Name.Equals(Preset.Metadata.Name)));
            if (removed)
            {
                // SaveChanges is called only when an entry was actually removed, so a failed
                // removal leaves storage untouched.
                SaveChanges();
            }
            return removed;
        }
        #endregion

        #endregion Preset Commands
    }
}
