/*
 * Carries out the oxyfuel preset library window's commands: import presets from a chosen file,
 * export the library, confirm or cancel a selection, move through the list, and delete, create or
 * duplicate presets. Most commands read or change the shared _selectedPreset and the preset
 * collections, and setting SelectedPreset is how they switch the current preset. Confirming a
 * selection stores pending edits, applies the preset's parameters, raises _selectedPresetChanged
 * and records the preset name as the loaded module's last used process. SelectChanged raises
 * change notifications for every bound editor property and refreshes the library window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.External;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Methods

        #region OpenFile

        private void OpenFile()
        {
            string presetsPath = (string)Properties.Settings.Default.OxyfuelPresetsDefaultPath;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // A missing or nonexistent configured folder is reported at Level.Three, but the
            // dialog still opens, starting on the Desktop.
            if (string.IsNullOrEmpty(presetsPath))
            {
                PMExceptionHandler.Error(new PMException("Oxyfuel presets path is not defined."),
                                         PMExceptionHandler.Level.Three, Strings.Lang.UI);
            }
            else if (!Directory.Exists(presetsPath))
            {
                PMExceptionHandler.Error(new PMException(Strings.Lang.TransitionDirectoryCouldNotBeFound + presetsPath),
                                         PMExceptionHandler.Level.Three, Strings.Lang.UI);
            }
            else
            {
                path = presetsPath;
            }

            OpenFileDialog dlg = new OpenFileDialog
            {
                Title = (string)_hostLanguageDictionary["OpenPresetFileTitle"],
                InitialDirectory = path,
                DefaultExt = (string)_hostLanguageDictionary["PresetFileExtension"],
                Filter = (string)_hostLanguageDictionary["SavePresetFileFilter"]
            };

            bool? result = dlg.ShowDialog();
            // Presets are imported only when the user confirmed and the chosen file name is not
            // empty.
            if (result.HasValue && result.Value == true && dlg.FileName != string.Empty)
            {
                ImportPresetsFromFile(dlg.FileName);
            }
        }

        #endregion

        #region SaveFile

        private void SaveFile()
        {
            // Records the save attempt through the error handler at Level.Two before the dialog is
            // shown.
            PMExceptionHandler.Error(new PMException("Saving oxyfuel preset file."), PMExceptionHandler.Level.Two, "");

            SaveFileDialog dlg = new SaveFileDialog
            {
                Title = (string)_hostLanguageDictionary["SavePresetFileTitle"],
                DefaultExt = (string)_hostLanguageDictionary["PresetFileExtension"],
                Filter = (string)_hostLanguageDictionary["SavePresetFileFilter"]
            };

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result.HasValue && result.Value == true)
            {
                _presetLibrary.ExportLibrary(dlg.FileName);
                // After the export, listeners of _selectedPresetChanged are notified on the UI
                // dispatcher; Invoke waits for them before SaveFile returns.
                Application.Current.Dispatcher.Invoke(new Action(delegate ()
                {
                    // The delegate is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot leave a null to call.
                    EventHandler handler = _selectedPresetChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }), null);
            }
        }

        #endregion

        #region Select
        /// <summary>
        /// arg is the library window, which is closed at the end whether or not a preset was
        /// selected.
        /// </summary>
        private void Select(object arg)
        {
            if (_selectedPreset != null)
            {
                string presetName = _selectedPreset.Metadata.Name;

                PMExceptionHandler.Error(new PMException("Selected oxyfuel preset: " + presetName),
                                         PMExceptionHandler.Level.Three, "Oxyfuel presets");
                // Stores pending edits first, then applies the selected preset's parameters, and
                // only then tells listeners the selection changed.
                StorePresetEdits();
                ApplyPresetParameters(_selectedPreset);

                EventHandler handler = _selectedPresetChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);

                ModuleEntity entity = null;
                // Looks for the loaded module in the live client settings first, then in the
                // configuration's local copy; only the first match gets the preset name.
                if (((ModuleSettings)_pmControlsService.ClientSettings.Modules).Entities.TryGetValue(_visualState.LoadedModule, out entity))
                {
                    entity.LastUsedProcess = presetName;
                }
                else if (((ModuleSettings)_configurationDataViewModel.ClientSettingsLocalCopy.Modules).Entities.TryGetValue(_visualState.LoadedModule, out entity))
                {
                    entity.LastUsedProcess = presetName;
                }
                else
                {
                    PMExceptionHandler.Error(new PMException("Module for oxyfuel preset could not be found: " + presetName),
                                             PMExceptionHandler.Level.Three, "Oxyfuel presets");
                }
            }

            Window window = arg as Window;
            if (window != null)
                window.Close();
        }
        #endregion

        #region Cancel
        private static void Cancel(object arg)
        {
            Window window = arg as Window;
            if (window != null)
            {
                window.Close();
            }
        }
        #endregion

        #region SelectedChanged
        private void SelectChanged()
        {
            // Notifies every property the editor binds to, so all fields show the new preset's
            // values, or are cleared when nothing is selected.
            PresetIsSelected = _selectedPreset != null;
            RaisePropertyChanged("PresetName");
            RaisePropertyChanged("PreheatingTime");
            RaisePropertyChanged("PiercingTime");
            RaisePropertyChanged("PiercingHeight");
            RaisePropertyChanged("CuttingHeight");
            RaisePropertyChanged("CuttingSpeed");
            RaisePropertyChanged("HeatingOxygenPressure");
            RaisePropertyChanged("CuttingOxygenPressure");
            RaisePropertyChanged("FuelGasPressure");
            RaisePropertyChanged("KerfWidth");
            RaisePropertyChanged("PresetDescription");
            RaisePropertyChanged("IsPresetEditable");
            RaisePropertyChanged("CanDeletePreset");
            RaisePropertyChanged("CanDuplicatePreset");
            RefreshLibraryWindow();
        }
        #endregion

        #region Sort
        private static void UpAction(ListBox arg)
        {
            if (arg != null)
            {
                // At index 0 the selection stays put; with nothing selected (-1) it stays -1.
                arg.SelectedIndex = arg.SelectedIndex > 0 ? arg.SelectedIndex - 1 : arg.SelectedIndex;
            }
        }
        private static void DownAction(ListBox arg)
        {
            if (arg != null)
            {
                // At the last item the selection stays; with nothing selected and items present it
                // moves from -1 to 0, and an empty list keeps -1 because Count - 1 is also -1.
                arg.SelectedIndex = arg.SelectedIndex != arg.Items.Count - 1 ? arg.SelectedIndex + 1 : arg.SelectedIndex;
            }
        }
        private static void TopAction(ListBox arg)
        {
            if (arg != null)
            {
                // Selects the first item, or clears the selection when the list is empty.
                arg.SelectedIndex = arg.Items.Count > 0 ? 0 : -1;
            }
        }
        private static void EndAction(ListBox arg)
        {
            if (arg != null)
            {
                // Selects the last item; for 5 items that is index 4.
                arg.SelectedIndex = arg.Items.Count > 0 ? arg.Items.Count - 1 : 0;
            }
        }
        #endregion

        #region DeleteSelected
        private void DeleteSelP()
        {
            // The preset is removed from the library first; on failure the error is reported as
            // Critical and the list and selection stay unchanged.
            if (!_presetLibrary.DeletePreset(_selectedPreset))
            {
                PMExceptionHandler.Error(new PMException("Oxyfuel preset could not be deleted: " + _selectedPreset.Metadata.Name),
                                         PMExceptionHandler.Level.Critical, "Oxyfuel preset deletion");
                return;
            }

            OxyPreset preset = _selectedPreset;
            int index = Presets.IndexOf(preset);

            // Picks a neighbour before removal: deleting index 2 of 4 selects index 1, deleting
            // index 0 of 3 selects the old index 1, and a sole item, or one not found (-1), leaves
            // no selection.
            if (Presets.Count > 0)
            {
                if (index > 0)
                    SelectedPreset = Presets[index - 1];
                else if (index == 0)
                    SelectedPreset = (Presets.Count > 1) ? Presets[index + 1] : null;
                else
                    SelectedPreset = null;
            }
            else
                SelectedPreset = null;

            // Removal comes after the new selection is chosen, so the neighbour indices above
            // still point at the intended items.
            Presets.Remove(preset);
        }
        #endregion

        #region NewP
        private void NewP(String presetName = null)
        {
            // The name comes from the argument, else from PresetNewName, else from the localized
            // word Preset plus the current time as day-month-year hours-minutes-seconds.
            if (presetName == null)
            {
                if (this.PresetNewName != null && this.PresetNewName != string.Empty)
                    presetName = this.PresetNewName;
                else
                    presetName = (_oxyfuelLanguageDictionary["Preset"] as string) + " " + DateTime.Now.ToString("dd-MM-yyyy HH-mm-ss");
            }

            OxyPreset newPreset = new OxyPreset(new OxyPresetMetadata(PresetType.Oxyfuel, presetName)
            {
                DistanceUnits = DistanceUnits.Millimeters
            });

            // Names are compared ignoring case; on a clash, GenerateUniqueName builds a new name
            // from the existing one and the current PresetNames.
            OxyPreset existingPreset = Presets.FirstOrDefault(
                p => string.Equals(p.Metadata.Name, newPreset.Metadata.Name, StringComparison.OrdinalIgnoreCase));
            if (existingPreset != null)
                newPreset.Metadata.Name = HelperMethods.GenerateUniqueName(existingPreset.Metadata.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            // The new preset is added, selected, and only then written to the library, in
            // millimetres.
            this.PresetsList.Add(newPreset);

            SelectedPreset = newPreset;

            _presetLibrary.WritePreset(newPreset, null, null, null);

            // Clears the name input so the next new preset does not reuse it.
            PresetNewName = string.Empty;
        }
        #endregion

        #region Duplicate
        private void Duplicate()
        {
            if (_selectedPreset == null)
                return;

            // The copy is renamed in every case, checked case-insensitively against PresetNames,
            // because it starts with the same name as its source.
            OxyPreset copyPreset = _selectedPreset.DeepClone();
            copyPreset.Metadata.Name = HelperMethods.GenerateUniqueName(copyPreset.Metadata.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            this.PresetsList.Add(copyPreset);
            SelectedPreset = copyPreset;

            // PresetNames is raised by hand so bindings to the list of names pick up the copy's
            // name.
            RaisePropertyChanged("PresetNames");
        }
        #endregion

        #endregion
    }
}
