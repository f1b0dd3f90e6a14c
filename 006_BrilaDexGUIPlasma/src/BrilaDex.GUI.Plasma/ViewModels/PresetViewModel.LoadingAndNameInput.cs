/*
 * Loads, imports and selects presets, and keeps the new-name input in step with its bindings.
 * LoadPresets first calls ImportPresets if no library file exists. ImportPresets copies a
 * presets.xml from a folder the user picks into the storage path. LoadPresets then loads the
 * presets, picks the last-used preset and raises PresetSelected. The input helpers push text typed
 * in an AutoCompleteBox or TextBox to the bound property and set NewNameIsValid from the binding's
 * validation result. Pressing Return adds the typed name to the history.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BrilaDex.GUI.External;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Core;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class PresetViewModel : ViewModelBase
    {
        #region Helper Methods

        /// <summary>
        /// Focus moves to defaultElement only when the box has a Text binding that reports no
        /// validation error; a null box, a missing binding or an erroring binding leaves focus
        /// where it is.
        /// </summary>
        private void FocusIfValid(TextBox textBox)
        {
            if (textBox != null)
            {
                var expression = textBox.GetBindingExpression(TextBox.TextProperty);

                if (expression != null && !expression.HasError)
                {
                    defaultElement.Focus();
                }
            }
        }

        private void UpdateBindingSource(RoutedEventArgs args)
        {
            var autoCompleteBox = args.Source as AutoCompleteBox;

            if (autoCompleteBox != null)
            {
                var expression = autoCompleteBox.GetBindingExpression(AutoCompleteBox.TextProperty);

                if (expression != null)
                {
                    // Pushing the text to the source now runs validation, so HasError is current
                    // when NewNameIsValid reads it on the next line.
                    expression.UpdateSource();
                    NewNameIsValid = !expression.HasError;
                }
                // Returning here keeps an AutoCompleteBox from also reaching the TextBox branch; a
                // plain TextBox update never changes NewNameIsValid.
                return;
            }

            var textBox = args.Source as TextBox;

            if (textBox != null)
            {
                var expression = textBox.GetBindingExpression(TextBox.TextProperty);

                if (expression != null)
                {
                    expression.UpdateSource();
                }
            }
        }

        private void UpdatePresetNewName(RoutedEventArgs args)
        {
            var autoCompleteBox = args.Source as AutoCompleteBox;

            if (autoCompleteBox != null)
            {
                var expression = autoCompleteBox.GetBindingExpression(AutoCompleteBox.TextProperty);

                if (expression != null)
                {
                    // An erroring entry becomes an empty name rather than the invalid text, and
                    // NewNameIsValid is then set to true in either case.
                    PresetNewName = expression.HasError ? string.Empty : autoCompleteBox.Text;
                    RaisePropertyChanged("PresetNewName");
                    NewNameIsValid = true;
                }
            }
        }

        private void OnPresetNameKeyDown(KeyEventArgs args)
        {
            if (args.Key == Key.Return)
            {
                var autoCompleteBox = args.Source as AutoCompleteBox;
                if (autoCompleteBox != null)
                {
                    // With the drop-down open and an item selected, Return picks the suggestion
                    // instead, so only text typed into a closed list, or with nothing selected,
                    // goes into the name history.
                    if (!autoCompleteBox.IsDropDownOpen || autoCompleteBox.SelectedItem == null)
                    {
                        AddToNameHistory(autoCompleteBox);
                    }
                }
            }
        }

        #endregion

        #region Commands

        internal void LoadPresets()
        {
            // A missing library triggers the folder import first; if the user cancels it, Load
            // still runs.
            if (!_PresetStorage.LibraryExists)
            {
                ImportPresets();
            }
            _PresetStorage.Load();
            Presets = new ObservableSortedList<BrilaDex.GUI.Plasma.Models.Preset>(_PresetStorage.LoadPresets(out bool isDefault));
            PresetNewName = string.Empty;

            if (Presets.Count > 0)
            {
                foreach (var preset in Presets)
                {
                    // Every loaded preset is written back through SavePreset, with null for the
                    // other three arguments, before one is selected.
                    _PresetStorage.SavePreset(preset, null, null, null);
                }

                // The entity for the loaded module names the last-used preset, matched
                // case-insensitively, so "alpha" selects "Alpha"; with no match the first preset
                // is used, and with no entity SelectedPreset is left as it was.
                if (((ModuleSettings)_pmControlsService.Module.Modules).Entities.TryGetValue(ClientVisualState.LoadedModule, out ModuleEntity entity))
                {
                    var lastPresetName = entity.LastUsedProcess;
                    var lastPreset = Presets.FirstOrDefault(p => string.Equals(p.Name, lastPresetName, StringComparison.InvariantCultureIgnoreCase));

                    SelectedPreset = lastPreset ?? Presets.FirstOrDefault();
                }

                this.PresetSelected.Raise(this, new EventArgs<Preset>(SelectedPreset));
            }
        }

        private void RaisePresetPropertiesChanged()
        {
            // Six property-change notifications make bound views re-read the preset properties,
            // and the name is marked valid.
            RaisePropertyChanged("Property1");
            RaisePropertyChanged("Property2");
            RaisePropertyChanged("Property3");
            RaisePropertyChanged("Property4");
            RaisePropertyChanged("Property5");
            RaisePropertyChanged("Property6");
            NewNameIsValid = true;
        }

        private void ImportPresets()
        {
            try
            {
                // A null, empty or nonexistent folder falls through to the "Select a valid
                // folder." message.
                var folder = (string)FileDialogHelper.BrowseFolder();
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    var sourceFile = Path.Combine(folder, "presets.xml");
                    if (!File.Exists(sourceFile))
                    {
                        ("Cannot find file " + sourceFile + ".").HandleException(PMExceptionHandler.Level.Info, "");
                        return;
                    }

                    var targetFile = _PresetStorage.FilePath;
                    // The storage folder is created if needed; a path with no directory part stops
                    // the import without a message.
                    if (!Directory.Exists(Path.GetDirectoryName(targetFile)))
                    {
                        var targetFolder = Path.GetDirectoryName(targetFile);
                        if (targetFolder == null)
                        {
                            return;
                        }
                        Directory.CreateDirectory(targetFolder);
                    }
                    // Overwriting is allowed, so an existing library file is replaced by the
                    // imported one.
                    File.Copy(sourceFile, targetFile, true);
                    return;
                }

                "Select a valid folder.".HandleException(PMExceptionHandler.Level.Info, "");
            }
            catch (Exception exception)
            {
                // Any dialog or file error is reported at Error level instead of propagating to
                // LoadPresets.
                exception.HandleException(PMExceptionHandler.Level.Error, "");
            }
        }
        #endregion

        #region Manipulate List of Presets
        private void LoadPresetsFrom(string path)
        {
            // A blank path leaves the lists and selection unchanged and raises no event.
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // The imported presets replace PresetsList, then PresetLibraryImported fires and an
            // Info message names the source path.
            PresetsList = new ObservableSortedList<Preset>(_PresetStorage.ImportPresetsFromFile(path));
            if (Presets != null)
            {
                SelectedPreset = Presets.FirstOrDefault();
            }
            this.PresetLibraryImported.Raise(this);
            string.Format("Presets loaded from {0}", path).HandleException(PMExceptionHandler.Level.Info, "");
        }
        #endregion
    }
}
