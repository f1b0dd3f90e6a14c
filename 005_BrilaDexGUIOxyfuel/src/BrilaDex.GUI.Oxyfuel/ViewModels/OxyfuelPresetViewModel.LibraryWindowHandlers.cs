/*
 * Code-behind handlers for the preset library window. They open the apply-for-each dialog, which
 * is sized and placed relative to the library window. They also commit or undo inline preset
 * renames and validate the new-name box. Entered names are kept in a bounded most-recent history,
 * and the library file can be overwritten with the default copy. The rename handlers share state:
 * the TargetUpdated handler saves the old name in _presetNameBeforeRename, which the apply handler
 * later passes to the library with the new text.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Core;


namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
        private void ComputeAndSetChPresetApplyForEachWindowPosition()
        {
            // The dialog view model is fetched from the container once and then reused, so every
            // later opening gets the same instance with its subscribers and state.
            if (_applyForEachViewModel == null)
                _applyForEachViewModel = SimpleIoc.Default.GetInstance<OxyfuelPresetApplyForEachViewModel>();

            // Cleared before the new window binds, since the reused view model may still hold the
            // value from the previous close.
            _applyForEachViewModel.CloseTrigger = false;

            var chPresetApplyForEachWindow = new chPresetApplyForEachWindow();
            Window presetLibraryWindow = Application.Current.Windows.OfType<PresetLibraryWindow>().FirstOrDefault();

            chPresetApplyForEachWindow.Owner = presetLibraryWindow;
            chPresetApplyForEachWindow.DataContext = _applyForEachViewModel;

            var wndPositions = presetLibraryWindow.GetWindowInfo();
            var scaleX = _visualState.DpiScaleX;
            var scaleY = _visualState.DpiScaleY;
            // Both sizes are the library window's size times a ratio times the DPI factor. For
            // example, a height of 800, a ratio of 0.5 and a scaleY of 1.25 give 500, unless the
            // scaled maximum is smaller.
            var chPresetApplyForEachWindow_Height = wndPositions.rcWindow.Height * ApplyForEachWindowHeightRatio * scaleY;
            var chPresetApplyForEachWindow_Width = wndPositions.rcWindow.Width * ApplyForEachWindowWidthRatio * scaleX;

            if (chPresetApplyForEachWindow_Height > ApplyForEachWindowMaxHeight * scaleY)
                chPresetApplyForEachWindow_Height = ApplyForEachWindowMaxHeight * scaleY;
            chPresetApplyForEachWindow.Height = chPresetApplyForEachWindow_Height;
            // Setting MaxHeight to the same value keeps the user from enlarging the dialog past
            // its computed height.
            chPresetApplyForEachWindow.MaxHeight = chPresetApplyForEachWindow_Height;

            if (chPresetApplyForEachWindow_Width > ApplyForEachWindowMaxWidth * scaleX)
                chPresetApplyForEachWindow_Width = ApplyForEachWindowMaxWidth * scaleX;
            chPresetApplyForEachWindow.Width = chPresetApplyForEachWindow_Width;
            chPresetApplyForEachWindow.MaxWidth = chPresetApplyForEachWindow_Width;

            // Horizontal centering splits the spare width evenly. For example, with Left 100,
            // Width 1000, scaleX 1 and a dialog width of 600, xLeft is 100 + 400 / 2 = 300.
            var xLeft = wndPositions.rcWindow.Left + (wndPositions.rcWindow.Width * scaleX - chPresetApplyForEachWindow.Width) / 2.0;
            // Dividing by 1.4 instead of 2 puts more of the spare height above the dialog. For
            // example, with 400 spare, about 286 lies above and 114 below, so the dialog sits
            // below centre.
            var yTop = wndPositions.rcWindow.Top + (wndPositions.rcWindow.Height * scaleY - chPresetApplyForEachWindow.Height) / 1.4;

            chPresetApplyForEachWindow.Left = xLeft;
            chPresetApplyForEachWindow.Top = yTop;

            // The handler is attached only while the modal dialog is open. ShowDialog blocks until
            // the window closes, and removing the handler afterwards keeps repeated openings from
            // stacking handlers on the shared view model.
            _applyForEachViewModel.OnReplaceParameters += ReplaceParametersHandler;

            chPresetApplyForEachWindow.ShowDialog();

            _applyForEachViewModel.OnReplaceParameters -= ReplaceParametersHandler;

            // Detaching the DataContext and Owner releases the closed window's hold on the shared
            // view model and on the library window.
            chPresetApplyForEachWindow.DataContext = null;
            chPresetApplyForEachWindow.Owner = null;

            BtnApplyForEachState = false;
        }

        private void DataGridRow_TargetUpdated(RoutedEventArgs e)
        {
            // This runs when the binding refreshes the edit box, so the saved text is the name
            // before the user edits it. ApplyButton_Click later passes it as the old name.
            TextBox editTextbox = e.OriginalSource as TextBox;

            if (editTextbox != null)
                _presetNameBeforeRename = editTextbox.Text;
        }

        private void ApplyButton_Click(RoutedEventArgs e)
        {
            if (!(e.OriginalSource is TextBox))
                return;

            TextBox editTextbox = (TextBox)e.OriginalSource;

            if (editTextbox.IsEnabled)
            {
                // The library renames the entry from the saved old name to the typed name, and the
                // in-memory metadata is then kept in step.
                _presetLibrary.RenamePreset(_selectedPreset, true, _presetNameBeforeRename, editTextbox.Text);
                SelectedPreset.Metadata.Name = editTextbox.Text;
                _defaultFocusedElement.Focus();
            }
            else
            {
                BindingExpression b = BindingOperations.GetBindingExpression(editTextbox, TextBox.TextProperty);
                if (b != null)
                {
                    // When the box is disabled, the text is read back from the source, which
                    // throws away anything typed.
                    b.UpdateTarget();
                }
            }

            RaisePropertyChanged("EditEnabled");
        }

        /// <summary>
        /// The result is false when the binding has a validation error. With no error, the value is
        /// pushed to the source and the result is true. An element with no Text binding throws.
        /// </summary>
        private static bool CheckForBindingError(object element)
        {
            var be = BindingOperations.GetBindingExpression((DependencyObject)element, TextBox.TextProperty);
            if (be != null)
            {
                if (be.HasError)
                    return false;
            }
            else
            {
                throw new InvalidOperationException("Binding is missing or binding validation rules are missing");
            }
            be.UpdateSource();
            return true;
        }

        private void DataGridRow_SourceUpdated(System.Windows.Controls.TextBox sender)
        {
            BindingExpression b;
            if (sender != null)
            {
                b = sender.GetBindingExpression(TextBox.TextProperty);
            }
            else
            {
                b = null;
            }

            if (b != null)
            {
                // Focus leaves the box only after an error-free update, so an invalid entry keeps
                // focus for correction.
                if (!b.HasError)
                    _defaultFocusedElement.Focus();
            }
        }

        private void AutoCompleteBox_TargetUpdated(RoutedEventArgs e)
        {
            AutoCompleteBox autoCompleteBox = e.OriginalSource as AutoCompleteBox;
            if (autoCompleteBox == null)
            {
                TextBox editTextbox = e.OriginalSource as TextBox;
                if (editTextbox == null)
                    return;

                BindingExpression textBindingExpression = editTextbox.GetBindingExpression(TextBox.TextProperty);
                if (textBindingExpression != null)
                    System.Windows.Controls.Validation.ClearInvalid(textBindingExpression);
                return;
            }

            BindingExpression newNameBindingExpresion = BindingOperations.GetBindingExpression(autoCompleteBox, AutoCompleteBox.TextProperty);
            if (newNameBindingExpresion is null)
                return;

            // The new name is checked without writing it to the source, and NewNameIsValid then
            // follows the result.
            newNameBindingExpresion.ValidateWithoutUpdate();
            NewNameIsValid = !newNameBindingExpresion.HasError;
        }

        private void AutoCompleteBox_Loaded(RoutedEventArgs e)
        {
            AutoCompleteBox autoCompleteBox = e.OriginalSource as AutoCompleteBox;
            BindingExpression newNameBindingExpresion = autoCompleteBox != null ? autoCompleteBox.GetBindingExpression(AutoCompleteBox.TextProperty) : null;
            if (newNameBindingExpresion is null)
                return;

            // An invalid initial text starts the new name as empty instead. NewNameIsValid is then
            // set to true in either case.
            PresetNewName = newNameBindingExpresion.HasError ? String.Empty : (String)autoCompleteBox.Text;
            RaisePropertyChanged("EditEnabled");
            NewNameIsValid = true;
        }

        private void AutoCompleteBox_KeyUp(KeyEventArgs e)
        {
            AutoCompleteBox autoCompleteBox = e.OriginalSource as AutoCompleteBox;
            if (autoCompleteBox is null)
                return;

            if (e.Key == Key.Return)
            {
                // When Enter picks an item from the open drop-down, the selection is left to the
                // box itself and no history entry is added.
                if (autoCompleteBox.IsDropDownOpen && autoCompleteBox.SelectedItem != null) return;

                {
                    AddPresetNameToHistory(autoCompleteBox);
                }
            }
        }

        /// <summary>
        /// Only a bound, non-empty and error-free name reaches the history.
        /// </summary>
        private void AddPresetNameToHistory(AutoCompleteBox autoCompleteBox)
        {
            BindingExpression newNameBindingExpresion = BindingOperations.GetBindingExpression(autoCompleteBox, AutoCompleteBox.TextProperty);
            if (newNameBindingExpresion is null)
                return;
            if (String.IsNullOrEmpty(autoCompleteBox.Text))
                return;
            if (newNameBindingExpresion.HasError)
                return;

            // The history works as a most-recent list with the newest entry last. A repeated name
            // is moved to the end. Otherwise, a full list drops its oldest entry at index 0. With
            // a maximum of 3 and [A,B,C], entering D gives [B,C,D], and entering B gives [C,D,B].
            if (PresetsNamesHistory.Contains((String)autoCompleteBox.Text))
                PresetsNamesHistory.Remove((String)autoCompleteBox.Text);
            else if (PresetsNamesHistory.Count >= PresetsNamesHistoryMaxSize)
                PresetsNamesHistory.RemoveAt(0);

            PresetsNamesHistory.Add((String)autoCompleteBox.Text);

            PresetNewName = (String)autoCompleteBox.Text;
            RaisePropertyChanged("EditEnabled");
            _defaultFocusedElement.BringIntoView();
        }

        /// <summary>
        /// Both wrappers pass their flag to SetParameterToReplace: false removes the parameter and
        /// true adds it.
        /// </summary>
        private void RemoveParameterToReplace(Enum parameter)
        {
            SetParameterToReplace(parameter, false);
        }

        private void AddParameterToReplace(Enum parameter)
        {
            SetParameterToReplace(parameter, true);
        }

        private void RestoreDefaultLibrary()
        {
            try
            {
                string defaultLibraryFolder = DefaultLibraryFolder;
                // A missing or unset default folder is logged as a warning and nothing is copied.
                if (String.IsNullOrEmpty(defaultLibraryFolder) || !Directory.Exists(defaultLibraryFolder))
                {
                    PMExceptionHandler.Log("", PMExceptionHandler.Level.Warning, "");
                    return;
                }

                string sourceFile = Path.Combine(defaultLibraryFolder, "");
                if (!File.Exists(sourceFile))
                {
                    PMExceptionHandler.Log(String.Concat("", sourceFile, ""), PMExceptionHandler.Level.Warning, "");
                    return;
                }

                string targetFile = _presetLibrary.LibraryFilePath;
                if (!Directory.Exists(Path.GetDirectoryName(targetFile)))
                {
                    string targetFolder = Path.GetDirectoryName(targetFile);
                    // GetDirectoryName returns null for a root path, and the restore then stops
                    // without copying.
                    if (targetFolder == null)
                        return;
                    Directory.CreateDirectory(targetFolder);
                }

                // The default file overwrites the current library file in place. Any exception in
                // the restore is logged at Error level and not rethrown.
                File.Copy(sourceFile, targetFile, true);
            }
            catch (Exception ex)
            {
                PMExceptionHandler.HandleException(ex, PMExceptionHandler.Level.Error, "");
            }
        }
    }
}
