/*
 * Handles the preset library's actions: loading and saving preset XML files through dialogs,
 * creating, duplicating, deleting and saving presets through _PresetStorage, moving through
 * selector lists, opening the apply-for-each dialog and renaming presets. Most actions work on
 * SelectedPreset, and create, duplicate and delete also change the selection. Renaming needs two
 * events in order: the name is stored when its text box gets focus and used when it loses focus.
 * The apply-for-each dialog is sized and placed from its owner window's rectangle and the DPI
 * scale.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Plasma.Helpers;
using Microsoft.Win32;
using BrilaDex.GUI.Plasma.Views;
using BrilaDex.GUI.Plasma.Views.ChildWindow.PresetsLibrary;
using BrilaDex.GUI.External;

namespace BrilaDex.GUI.Plasma.ViewModels
{    
    public partial class PresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Open preset file using dialog window
        /// </summary>
        private void OpenPresetFile()
        {
            // The desktop is the fallback folder; an empty or missing production path logs a
            // warning and leaves the desktop in place.
            string psPath = AppHelper.ProductionPath,
            folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // Use the production folder when it exists
            if (string.IsNullOrEmpty(psPath))
                PMExceptionHandler.Log("[ResPresets:log.warnPathNotFound]" + psPath, PMExceptionHandler.Level.Warning);
            else if (!Directory.Exists(psPath))
                PMExceptionHandler.Log("[ResPresets:log.warnPathNotFound]" + psPath, PMExceptionHandler.Level.Warning);
            else
                folderPath = psPath;

            // Open Windows dialog for file name
            OpenFileDialog openDialog = new OpenFileDialog()
            {
                Filter = "XML Documents (*.xml)|*.xml",
                InitialDirectory = (string)rssLanguageDictionary[AppConstants.SharedStrUserDocumentsPath],
                FileName = folderPath,
                Title = "[ResPresets:dlgSaveFile.Title]"
            };
            // ShowDialog returns a nullable bool, so a preset file is loaded only when it returns
            // true and a file name was chosen.
            bool? result = openDialog.ShowDialog();
            if (result.HasValue && result.Value && openDialog.FileName != string.Empty)
                LoadPresetsFrom(openDialog.FileName);
        }
        /// <summary>
        /// Save preset as using dialog window
        /// </summary>
        private void SavePresetFileAs()
        {
            // This is logged before the dialog opens, so it is written even when the user cancels.
            PMExceptionHandler.Log("[ResPresets:log.infoCanceledBySave]", PMExceptionHandler.Level.Info);

            var dialog = new SaveFileDialog
            {
                Title = "[ResPresetsLibrary:dlgSaveFile.Title]",
                Filter = "XML Documents (*.xml)|*.xml",
                InitialDirectory = (string)rssLanguageDictionary[AppConstants.SharedStrUserDocumentsPath]
            };
            bool? nodl = dialog.ShowDialog();

            // If user cancels operation drop further execution
            if (!nodl.HasValue || !nodl.Value) return;

            // Dispatcher.Invoke runs Save on the UI thread and waits for it to finish.
            Application.Current.Dispatcher.Invoke(new Action(() => Save(dialog.FileName)), null);
        }
                
        private void DeleteSelectedPreset()
        {
            // Storage is deleted first; if that fails, the name is logged and the list and
            // selection stay unchanged.
            if (!_PresetStorage.DeletePreset(SelectedPreset))
            {
                PMExceptionHandler.Log("[ResPresets:log.errDeletePreset]" + SelectedPreset.MetaData.Name, PMExceptionHandler.Level.Error);
                return;
            }

            // The new selection is picked before removal, while the index still matches the list.
            // With three presets, deleting index 2 selects index 1; deleting index 0 selects index
            // 1, or null if it was the only preset; an index of -1 (not in the list) clears the
            // selection.
            Preset removedPreset = SelectedPreset;
            int index = Presets.IndexOf(removedPreset);
            if (Presets.Count <= 0)
            {
                SelectedPreset = null;
            }
            else if (index > 0)
            {
                SelectedPreset = Presets[index - 1];
            }
            else if (index == 0)
            {
                SelectedPreset = (Presets.Count > 1) ? Presets[index + 1] : null;
            }
            else
            {
                SelectedPreset = null;
            }

            // Removal comes last, so the neighbour chosen above is still valid.
            Presets.Remove(removedPreset);
        }
                
        /// <summary>
        /// The name comes from the argument, then PresetNewName, then the localized default
        /// followed by a four-digit year and the full month name with no separator.
        /// </summary>
        private void CreatePreset(string name = null)
        {
            // Use the given name, then the entered one, otherwise a default name with the date
            string presetName = name ?? (string.IsNullOrEmpty(PresetNewName)
                ? (plasmaLanguageDictionary["PresetName"] as string) + " " + DateTime.Now.ToString("yyyyMMMM")
                : PresetNewName);

            // Create a new preset 
            Preset newPreset = new Preset(new PresetMetadata(PresetType.FavoritePreset, presetName) { Units = DistanceUnits.mm });

            // Make the name unique if a preset with this name already exists
            Preset existingPreset = Presets.FirstOrDefault(preset => string.Equals(preset.MetaData.Name, newPreset.MetaData.Name, StringComparison.OrdinalIgnoreCase));
            // The clash check ignores case, and GenerateUniqueName is checked against PresetNames
            // with the same comparison.
            if (existingPreset != null)
                newPreset.MetaData.Name = HelperMethods.GenerateUniqueName(existingPreset.MetaData.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            PresetsList.Add(newPreset);
            SelectedPreset = newPreset;

            // The new preset is written to storage at once, with the three optional arguments left
            // null.
            _PresetStorage.SavePreset(newPreset, null, null, null);

            // Clearing the entered name makes the next creation use the default name unless a new
            // one is typed.
            PresetNewName = string.Empty;
        }

        /// <summary>
        /// Does nothing when no preset is selected.
        /// </summary>
        private void SaveSelectedPreset()
        {
                if (SelectedPreset != null)
                {
                    _PresetStorage.SavePreset(SelectedPreset, null, null, null);
                }
        }

        private void DuplicateSelectedPreset()
        {
            // If selected preset is null silently drop fuction execution
            if (SelectedPreset == null) return;

            // The clone is renamed against PresetNames, ignoring case, so it does not share the
            // original's name.
            Preset clonePreset = (Preset)SelectedPreset.Clone();
            clonePreset.MetaData.Name = HelperMethods.GenerateUniqueName(clonePreset.MetaData.Name, PresetNames, StringComparison.OrdinalIgnoreCase);

            // Add clone preset to the list
            PresetsList.Add(clonePreset);

            SelectedPreset = clonePreset;

            // Notifies bindings that the list of names now includes the clone.
            RaisePropertyChanged("PresetNames");
        }

        private void ShowApplyForEachWindow(object parameter)
        {
            // The view model is resolved from SimpleIoc on first use and reused on later openings.
            if (_applyForEachViewModel == null)
                _applyForEachViewModel = SimpleIoc.Default.GetInstance<PresetApplyForEachViewModel>();

            // IsApplied is reset each time so a result from an earlier opening is not carried
            // over.
            _applyForEachViewModel.IsApplied = false;

            chPresetApplyForEachWindow applyWindow = new chPresetApplyForEachWindow();

            // The owner is the first open PresetsLibraryView, and is null if none is open.
            Window owner = Application.Current.Windows.OfType<PresetsLibraryView>().FirstOrDefault();
            applyWindow.Owner = owner;

            //Update the content
            applyWindow.DataContext = _applyForEachViewModel;

            // Calculate the window size
            OsInterop.WindowInfo ownerInfo = OsInterop.GetWindowInfo(owner);
            // Size is the owner's window size × ratio × DPI scale, capped at the scaled maximum.
            // With an owner height of 800, a ratio of 0.5 and a scale of 1.25, height is 500; with
            // a maximum of 360 the cap is 450, so 450 is used.
            double scaleX = ClientVisualState.DpiScaleX;
            double scaleY = ClientVisualState.DpiScaleY;
            double height = ownerInfo.rcWindow.Height * ApplyForEachHeightRatio * scaleY;
            double width = ownerInfo.rcWindow.Width * ApplyForEachWidthRatio * scaleX;

            // Height and MaxHeight get the same value so the window cannot be enlarged past it;
            // width below works the same way.
            if (height > ApplyForEachMaxHeight * scaleY)
            {
                applyWindow.Height = ApplyForEachMaxHeight * scaleY;
                applyWindow.MaxHeight = ApplyForEachMaxHeight * scaleY;
            }
            else
            {
                applyWindow.Height = height;
                applyWindow.MaxHeight = height;
            }

            if (width > ApplyForEachMaxWidth * scaleX)
            {
                applyWindow.Width = ApplyForEachMaxWidth * scaleX;
                applyWindow.MaxWidth = ApplyForEachMaxWidth * scaleX;
            }
            else
            {
                applyWindow.Width = width;
                applyWindow.MaxWidth = width;
            }

            // The horizontal offset centres the window on the owner; dividing the vertical slack
            // by 1.4 instead of 2 places it below centre.
            applyWindow.Left = ownerInfo.rcWindow.Left + (ownerInfo.rcWindow.Width * scaleX - applyWindow.ActualWidth) / 2;
            applyWindow.Top = ownerInfo.rcWindow.Top + (ownerInfo.rcWindow.Height * scaleY - applyWindow.ActualHeight) / 1.4;

            // The handler is attached only while the modal dialog is open and removed after
            // ShowDialog returns, so repeated openings do not stack subscriptions.
            _applyForEachViewModel.OnReplaceParameters += ReplaceParametersHandler;
            
            applyWindow.ShowDialog();
            
            _applyForEachViewModel.OnReplaceParameters -= ReplaceParametersHandler;

            // Clearing DataContext and Owner releases the closed window's references to the view
            // model and owner.
            applyWindow.DataContext = null;
            applyWindow.Owner = null;

            // Resets the apply-for-each button state after the dialog closes.
            BtnApplyForEachState = false;
        }
                            
        #region ConfigPanel handlers
        
        /// <summary>
        /// Each navigation helper ignores null and casts the parameter to Selector; an empty list
        /// gives index -1 here.
        /// </summary>
        private static void SelectFirstItem(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = (((Selector)parameter).Items.Count > 0) ? 0 : -1;
        }
        /// <summary>
        /// At index 0 or -1 the index is left as it is.
        /// </summary>
        private static void SelectPreviousItem(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).SelectedIndex > 0 ? ((Selector)parameter).SelectedIndex - 1 : ((Selector)parameter).SelectedIndex;
        }
        /// <summary>
        /// On the last item the index stays; on an empty list both SelectedIndex and Count - 1 are
        /// -1, so nothing changes.
        /// </summary>
        private static void SelectNextItem(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).SelectedIndex != ((Selector)parameter).Items.Count - 1 ? ((Selector)parameter).SelectedIndex + 1 : ((Selector)parameter).SelectedIndex;
        }
        /// <summary>
        /// Moves to the last index when items exist.
        /// </summary>
        private static void SelectLastItem(object parameter)
        {
            if (parameter != null)
                ((Selector)parameter).SelectedIndex = ((Selector)parameter).Items.Count > 0 ? ((Selector)parameter).Items.Count - 1 : 0;
        }

        #endregion

        /// <summary>
        /// Both decrease and increase go to SetParameter; the bool gives the direction.
        /// </summary>
        private void DecreaseParameter(CuttingParameterType parameterType)
        {
            SetParameter(parameterType, false);
        }

        private void IncreaseParameter(CuttingParameterType parameterType)
        {
            SetParameter(parameterType, true);
        }

        /// <summary>
        /// Stores the name from before editing, which the lost-focus handler passes to storage as
        /// the old name.
        /// </summary>
        private void OnPresetNameGotFocus(RoutedEventArgs args)
        {
            if (args.OriginalSource is TextBox)
                _presetNameBeforeRename = ((TextBox)args.OriginalSource).Text;
        }

        private void OnPresetNameLostFocus(RoutedEventArgs args)
        {
            var refTbx = args.OriginalSource as TextBox;
            if (refTbx == null) return;

            // A valid name is renamed in storage from the stored old name to the new text, then
            // set on the metadata, and focus moves to defaultElement.
            if (AppHelper.IsValidFileName(refTbx))
            {
                _PresetStorage.SavePreset(SelectedPreset, true, _presetNameBeforeRename, refTbx.Text);

                SelectedPreset.MetaData.Name = refTbx.Text;

                defaultElement.Focus();
            }
            else
            {
                // For an invalid name, UpdateTarget reloads the text box from its bound source,
                // undoing the edit.
                var tbp = refTbx.GetBindingExpression(TextBox.TextProperty);
                if (tbp != null)
                    tbp.UpdateTarget();
            }

            // Raised in both cases so name lists refresh after a rename or a rejected edit.
            RaisePropertyChanged("PresetNames");
        }
    }
}
