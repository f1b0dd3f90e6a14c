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

        private void FillGestureBindings()
        {
            lock (BNINCFPBFNGNAPKLFMICLGHANDLMIAEOEDDC)
            {
                if (ClientSettingsLocalCopy != null)
                {
                    if (ClientSettingsLocalCopy.Input.Shortcuts.Count > 0)
                    {
                        foreach (var shortcut in ClientSettingsLocalCopy.Input.Shortcuts)
                        {
                            if (DFACKDLLHGHFHBONLOHILNMHPKCJFJGEPAGB.DefaultGestures.TryGetValue(shortcut.Key, out GestureInfo gesture))
                            {
                                var gestureInfo = new GestureInfo(
                                    shortcut.Key,
                                    shortcut.Value.Gesture,
                                    shortcut.Value.ModuleRequired,
                                    gesture.Name,
                                    gesture.Description,
                                    gesture.Group);

                                // Fill the gesture info with a string from the input gesture
                                gestureInfo.GestureToEdit = gestureInfo.Gesture.Modifiers.ToString() + gestureInfo.Gesture.Key;

                                DFACKDLLHGHFHBONLOHILNMHPKCJFJGEPAGB.DefaultGestures[shortcut.Key] = gestureInfo;

                                foreach (var gestureEntry in NEICNEGPEFOCBMJLHEGLNBMDFNCLACAAAOKC)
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
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.IsUpdatingConfig = true;

            NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE = OJKLIGNADBACMDEAEDNOPBKGMMFHBJDGGLIP.CurrentDictionary;

            // Fill the controls available in the current culture
            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.FillControlsAvailable(NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE);

            // Fill the default gestures
            DFACKDLLHGHFHBONLOHILNMHPKCJFJGEPAGB.FillDefaultGestures();

            // Then add any user changes
            UtilityMethods.RunInDispatcherThread(() =>
            {
                FillGestureBindings();
            }, null);

            FillHardwarePins();

            FillSpindleModes();

            FillControllerInfo();

            FillGeneralSettings();

            FillConfigurationSummary();

            CELIBPEAMPDIEGACBHDEBNIAFPDIAAEDIBBF.Raise(this, new SettingsUpdatedEventArgs(false, true, false));

            RaisePropertyChanged(nameof(ClientSettingsLocalCopy));

            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.IsUpdatingConfig = false;
        }

        /// <summary>
        /// Fill the names of all available spindle modes,
        /// the pins description and the model name
        /// based on the current localization dictionary.
        /// Fill the servers detected and checked where available
        /// </summary>
        private void FillConfigurationSummary()
        {
            lock (DBKKJIHCHJDIDMBEPJHLEECHCNJMPBMIHFLC)
            {
                foreach (var spindleMode in NLEOPJAHLAONBFGLOIKNDAABIAFFIPIIOMIJ)
                {
                    switch (spindleMode.Mode)
                    {
                        case SpindleMode.Unknown:
                            continue;

                        case SpindleMode.Discrete:
                            spindleMode.Name = NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_DiscreteMode] as string;
                            break;

                        case SpindleMode.Analog:
                            spindleMode.Name = NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_AnalogMode] as string;
                            break;

                        case SpindleMode.StepDir:
                            spindleMode.Name = NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_StepDirMode] as string;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            RaisePropertyChanged(nameof(ClientSettingsLocalCopy));

            if (FPCLFJPCBEOLAEIEEANKCNOBFPFAAENCOJNP != null && FPCLFJPCBEOLAEIEEANKCNOBFPFAAENCOJNP.Count > 0)
            {
                HardwarePins[0].Description = NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_PinNotAvailable] as string;
            }

            if (EMCLNLANNCFHMOHMBABEOKMGOJDGGCJKAIII != null && EMCLNLANNCFHMOHMBABEOKMGOJDGGCJKAIII.Count > 0)
            {
                EMCLNLANNCFHMOHMBABEOKMGOJDGGCJKAIII[0].ModelName = NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_ControllerModelUnknown] as string;
            }

            if (string.Equals(KBOJJBNMLFJOEKMEGLMDAJGJFPMKOAEFOGNF, string.Empty))
            {
                ServerDetectionResult = (string)NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[PMSettingsKeys.STR_NetApiDetectedserversCaption] + AllServers.Count;
            }

            if (string.Equals(DKOKKOOJDHCHDMKLBIPLBAMGKLLNPGBIGFII, string.Empty))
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
            return key.Equals(Key.LeftCtrl) ||
                   key.Equals(Key.RightCtrl) ||
                   key.Equals(Key.LeftAlt) ||
                   key.Equals(Key.RightAlt) ||
                   key.Equals(Key.LeftShift) ||
                   key.Equals(Key.RightShift) ||
                   key.Equals(Key.LWin) ||
                   key.Equals(Key.RWin);
        }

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
            Key keyPressed = e.Key == Key.System ? e.SystemKey : e.Key;
            Key key = e.Key;

            if (key.Equals(Key.System) && keyPressed.Equals(Key.F4))
            {
                e.Handled = false;
                return;
            }

            if (key.Equals(Key.System) && !PMConstants.AltShortcutKeysAvailable.ContainsKey(keyPressed))
            {
                CIPHLAHEAAFOLONDEBKBKCFMBNKHIDJCLPII = (e.OriginalSource as TextBox).Text;
                e.Handled = true;
                return;
            }

            if (!PMConstants.ShortcutKeysAvailable.ContainsKey(keyPressed))
            {
                CIPHLAHEAAFOLONDEBKBKCFMBNKHIDJCLPII = (e.OriginalSource as TextBox).Text;
                e.Handled = true;
                return;
            }

            if (e.IsRepeat)
            {
                e.Handled = true;
                return;
            }

            CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Clear();

            bool isModifier = IsKeyModifier(keyPressed);

            if (MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN && keyPressed != BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE && Keyboard.Modifiers == ModifierKeys.None)
            {
                AFBAPMAKOPDBIGCJOMBHFCLPDDPFHJGGEDNG = keyPressed.ToString();
            }

            if (!isModifier)
            {
                BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE = keyPressed;
            }

            if (MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN && isModifier)
            {
                MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN = false;

                if (!Keyboard.IsKeyDown(BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE))
                {
                    BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE = Key.None;
                }
            }

            if (Keyboard.Modifiers != ModifierKeys.None)
            {
                SetNewInputGestureKeys(CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG, Keyboard.Modifiers);
            }

            if (BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE != Key.None)
            {
                CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Append(BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE.ToString());
            }

            if (MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN)
            {
                SelectedGesture.GestureToEdit = AFBAPMAKOPDBIGCJOMBHFCLPDDPFHJGGEDNG;
            }
            else
            {
                SelectedGesture.GestureToEdit = CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.ToString();
            }

            e.Handled = true;
        }

        #endregion
    }
}
