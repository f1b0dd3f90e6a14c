/*
 * Refreshes the configuration view model's localized texts and keyboard shortcuts, and turns key
 * presses in a gesture text box into an editable shortcut string.
 * FillLanguageModularizationInformation takes the current language dictionary and has the controls
 * and keyboard services refill their defaults. It then runs FillGestureBindings through the
 * dispatcher helper to lay the user's saved shortcuts over those defaults, fills pins, spindle
 * modes, controller info, general settings and the summary, and raises SettingsUpdated.
 * OnPreviewKeyDown keeps _isCapturing, _capturedKey and _capturedText across key events and writes
 * its result into SelectedGesture.GestureToEdit.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GalaSoft.MvvmLight;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Configuration Methods

        #region Keyboard Shortcuts

        /// <summary>
        /// For each saved shortcut that has a default gesture, replaces the default entry and
        /// updates matching entries in _gestures; saved shortcuts with no default entry are
        /// skipped, and nothing happens when the local copy is null or has no shortcuts.
        /// </summary>
        private void FillGestureBindings()
        {
            lock (SyncLockerObject)
            {
                if (ClientSettingsLocalCopy != null)
                {
                    if (ClientSettingsLocalCopy.Input.Shortcuts.Count > 0)
                    {
                        foreach (var shortcut in ClientSettingsLocalCopy.Input.Shortcuts)
                        {
                            if (_keyboardService.DefaultGestures.TryGetValue(shortcut.Key, out GestureInfo gesture))
                            {
                                // Name, description and group come from the default entry, while
                                // the gesture and module flag come from the saved shortcut; the
                                // edit text built next is the modifier enum text followed by the
                                // key, so Control with S gives ControlS and no modifier gives
                                // NoneS.
                                var gestureInfo = new GestureInfo(
                                    shortcut.Key,
                                    shortcut.Value.Gesture,
                                    shortcut.Value.ModuleRequired,
                                    gesture.Name,
                                    gesture.Description,
                                    gesture.Group);

                                // Fill the gesture info with a string from the input gesture
                                gestureInfo.GestureToEdit = gestureInfo.Gesture.Modifiers.ToString() + gestureInfo.Gesture.Key;

                                // The key is already known to exist from TryGetValue, so the
                                // indexer replaces that entry and later reads of DefaultGestures
                                // see the user's gesture.
                                _keyboardService.DefaultGestures[shortcut.Key] = gestureInfo;

                                // The loop does not stop at the first hit, so every _gestures
                                // entry with this ID is updated.
                                foreach (var gestureEntry in _gestures)
                                {
                                    if (gestureEntry.ID.Equals(shortcut.Key))
                                    {
                                        gestureEntry.Gesture = shortcut.Value.Gesture;

                                        // Fill the gesture info with a string from the input gesture
                                        gestureEntry.GestureToEdit = gestureEntry.Gesture.Modifiers.ToString() + gestureEntry.Gesture.Key;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Raised outside the lock and even when no shortcut was applied.
            RaisePropertyChanged(nameof(ClientSettingsLocalCopy));
        }

        #endregion

        #region... Everything else

        /// <summary>
        /// Take the ResourceDictionary object of the current culture
        /// and fill the default and current configuration file values with it
        /// </summary>
        private void FillLanguageModularizationInformation()
        {
            // Set for the whole refill and cleared only at the end of this method.
            _visualState.IsUpdatingConfig = true;

            // Stored in the field because FillConfigurationSummary reads it later, so it must be
            // assigned before that call.
            _localizationDictionary = _languageManager.CurrentDictionary;

            // Fill the controls available in the current culture
            _pmControlsService.FillControlsAvailable(_localizationDictionary);

            // Fill the default gestures
            _keyboardService.FillDefaultGestures();

            // Then add any user changes
            UtilityMethods.RunInDispatcherThread(() =>
            {
                // Runs after FillDefaultGestures so the saved shortcuts overwrite the freshly
                // built defaults instead of being replaced by them.
                FillGestureBindings();
            }, null);

            FillHardwarePins();

            FillSpindleModes();

            FillControllerInfo();

            FillGeneralSettings();

            FillConfigurationSummary();

            // Raised only after every Fill step, so subscribers see the refilled data.
            SettingsUpdated.Raise(this, new SettingsUpdatedEventArgs(false, true, false));

            RaisePropertyChanged(nameof(ClientSettingsLocalCopy));

            _visualState.IsUpdatingConfig = false;
        }

        /// <summary>
        /// Fill the names of all available spindle modes,
        /// the pins description and the model name
        /// based on the current localization dictionary.
        /// Fill the servers detected and checked where available
        /// </summary>
        private void FillConfigurationSummary()
        {
            // Unknown modes keep their current name; any mode other than the three handled ones
            // throws ArgumentOutOfRangeException, which stops the rest of the summary. The as
            // casts give null when an entry is not a string.
            lock (ApplyingModificationsLockerObject)
            {
                foreach (var spindleMode in _spindleModeNames)
                {
                    switch (spindleMode.Mode)
                    {
                        case SpindleMode.Unknown:
                            continue;

                        case SpindleMode.Discrete:
                            spindleMode.Name = _localizationDictionary[PMSettingsKeys.STR_DiscreteMode] as string;
                            break;

                        case SpindleMode.Analog:
                            spindleMode.Name = _localizationDictionary[PMSettingsKeys.STR_AnalogMode] as string;
                            break;

                        case SpindleMode.StepDir:
                            spindleMode.Name = _localizationDictionary[PMSettingsKeys.STR_StepDirMode] as string;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            RaisePropertyChanged(nameof(ClientSettingsLocalCopy));

            if (_hardwarePins != null && _hardwarePins.Count > 0)
            {
                // Only the first pin is relabeled; the check reads the _hardwarePins field but the
                // write goes through the HardwarePins property.
                HardwarePins[0].Description = _localizationDictionary[PMSettingsKeys.STR_PinNotAvailable] as string;
            }

            if (_deDevices != null && _deDevices.Count > 0)
            {
                // As with the pins, only the first detected device gets the localized
                // unknown-model text.
                _deDevices[0].ModelName = _localizationDictionary[PMSettingsKeys.STR_ControllerModelUnknown] as string;
            }

            // Only an empty string matches here; a null field is skipped. The caption is followed
            // directly by the server count, so a count of 3 appends 3 to the caption.
            if (string.Equals(_serverDetectionResult, string.Empty))
            {
                ServerDetectionResult = (string)_localizationDictionary[PMSettingsKeys.STR_NetApiDetectedserversCaption] + AllServers.Count;
            }

            if (string.Equals(_serverCheckResult, string.Empty))
            {
                ServerCheckResult = string.Empty;
            }
        }
        #endregion
        #endregion

        #region Key bindings

        /// <summary>
        /// Return if the input key
        /// is a modifier key
        /// </summary>
        private static bool IsKeyModifier(Key key)
        {
            // OnPreviewKeyDown passes the key already resolved from SystemKey, so an Alt press
            // arriving as Key.System is tested here as LeftAlt or RightAlt.
            return key.Equals(Key.LeftCtrl) ||
                   key.Equals(Key.RightCtrl) ||
                   key.Equals(Key.LeftAlt) ||
                   key.Equals(Key.RightAlt) ||
                   key.Equals(Key.LeftShift) ||
                   key.Equals(Key.RightShift) ||
                   key.Equals(Key.LWin) ||
                   key.Equals(Key.RWin);
        }

        /// <summary>
        /// Appends in the fixed order Ctrl, Alt, Shift, each as the left-side key combined with
        /// PMConstants.PlusSuffix, whichever side was pressed; the Windows modifier adds nothing.
        /// </summary>
        private static void SetNewInputGestureKeys(StringBuilder keyCode, ModifierKeys modifiers)
        {
            if (modifiers.HasFlag(ModifierKeys.Control))
            {
                keyCode.Append(Key.LeftCtrl + PMConstants.PlusSuffix);
            }

            if (modifiers.HasFlag(ModifierKeys.Alt))
            {
                keyCode.Append(Key.LeftAlt + PMConstants.PlusSuffix);
            }

            if (modifiers.HasFlag(ModifierKeys.Shift))
            {
                keyCode.Append(Key.LeftShift + PMConstants.PlusSuffix);
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event on the mouse gesture tb
        /// <see cref="https://stackoverflow.com/questions/48809556/how-to-detect-the-alt-key-when-using-previewkeydown"/>
        /// </summary>
        /// <param name="e"></param>
        internal void OnPreviewKeyDown(KeyEventArgs e)
        {
            // With Alt held, WPF reports Key.System and puts the real key in SystemKey; keyPressed
            // holds the real key while key keeps the raw value for detecting Alt.
            Key keyPressed = e.Key == Key.System ? e.SystemKey : e.Key;
            Key key = e.Key;

            // Alt+F4 is left unhandled so it keeps its normal effect.
            if (key.Equals(Key.System) && keyPressed.Equals(Key.F4))
            {
                e.Handled = false;
                return;
            }

            // Alt combinations are limited to AltShortcutKeysAvailable; the box text is saved
            // before the key is swallowed.
            if (key.Equals(Key.System) && !PMConstants.AltShortcutKeysAvailable.ContainsKey(keyPressed))
            {
                _textBeforeUnavailableKey = (e.OriginalSource as TextBox).Text;
                e.Handled = true;
                return;
            }

            // Every key, including Alt combinations that passed above, must also be in
            // ShortcutKeysAvailable.
            if (!PMConstants.ShortcutKeysAvailable.ContainsKey(keyPressed))
            {
                _textBeforeUnavailableKey = (e.OriginalSource as TextBox).Text;
                e.Handled = true;
                return;
            }

            // Auto-repeat from a held key is ignored, so holding a key does not rebuild the text.
            if (e.IsRepeat)
            {
                e.Handled = true;
                return;
            }

            GestureTextBuilder.Clear();

            bool isModifier = IsKeyModifier(keyPressed);

            // While capturing, a different key pressed with no modifier held replaces the captured
            // text with that key's name.
            if (_isCapturing && keyPressed != _capturedKey && Keyboard.Modifiers == ModifierKeys.None)
            {
                _capturedText = keyPressed.ToString();
            }

            // Modifiers never become the captured key, so the last ordinary key stays until it is
            // cleared.
            if (!isModifier)
            {
                _capturedKey = keyPressed;
            }

            // Pressing a modifier ends capture, and a captured key that is no longer held is
            // dropped; pressing S, releasing it, then Ctrl leaves only the Ctrl part.
            if (_isCapturing && isModifier)
            {
                _isCapturing = false;

                if (!Keyboard.IsKeyDown(_capturedKey))
                {
                    _capturedKey = Key.None;
                }
            }

            if (Keyboard.Modifiers != ModifierKeys.None)
            {
                SetNewInputGestureKeys(GestureTextBuilder, Keyboard.Modifiers);
            }

            // With Ctrl and Shift held and S captured, the builder holds the LeftCtrl part, then
            // the LeftShift part, then S.
            if (_capturedKey != Key.None)
            {
                GestureTextBuilder.Append(_capturedKey.ToString());
            }

            // During capture only the single key text is shown; otherwise the combined modifier
            // and key text.
            if (_isCapturing)
            {
                SelectedGesture.GestureToEdit = _capturedText;
            }
            else
            {
                SelectedGesture.GestureToEdit = GestureTextBuilder.ToString();
            }

            // Marking the event handled keeps the key from being typed into the text box.
            e.Handled = true;
        }

        #endregion
    }
}
