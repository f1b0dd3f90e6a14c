using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Threading;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Models.Machine;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Class to manage the GUI keyboard
    /// </summary>
    public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// List that contains all the custom key gestures.
        /// This list defines the controlIDs of the specific keys,
        /// however it does not define the key nor the modifier keys.
        /// </summary>
        private static List<AnyKeyGesture> customKeyGestures = new List<AnyKeyGesture>()
        {
            /////////////////////////////////////////
            /// 3D view controls
            /////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnReset3DID },
            new AnyKeyGesture() { ControlId = PMID.BtnReset3DRightID },
            new AnyKeyGesture() { ControlId = PMID.BtnReset3DForwardID },
            new AnyKeyGesture() { ControlId = PMID.BtnReset3DPerspectiveID },
            new AnyKeyGesture() { ControlId = PMID.BtnSetRotateModeID },
            new AnyKeyGesture() { ControlId = PMID.BtnSetMoveModeID },

            /////////////////////////////////////////
            /// Jogging controls
            /////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnJRPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJRMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogZeroID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogModeContID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogModeIncID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogXMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogXPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogYMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogYPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogZMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogZPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogAMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogAPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogBMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogBPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogCMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogCPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogUMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogUPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogVMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogVPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogWMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogWPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnJogUnitsModeID },
            new AnyKeyGesture() { ControlId = PMID.BtnFRPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnFRMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnFRMinID },
            new AnyKeyGesture() { ControlId = PMID.BtnFRNormalID },
            new AnyKeyGesture() { ControlId = PMID.BtnFRMaxID },

            ////////////////////////////////////////
            /// Machine Control
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnMachineStartID },
            new AnyKeyGesture() { ControlId = PMID.BtnMachineStopID },
            new AnyKeyGesture() { ControlId = PMID.BtnMachineEnableID },

            ////////////////////////////////////////
            /// Spindle Control
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnSpCWID },
            new AnyKeyGesture() { ControlId = PMID.BtnSpCCWID },
            new AnyKeyGesture() { ControlId = PMID.BtnSpPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnSpMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnSpNormalID },
            new AnyKeyGesture() { ControlId = PMID.BtnSpToggleID },

            ////////////////////////////////////////
            /// Coolant Control
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnFloodToggleID },
            new AnyKeyGesture() { ControlId = PMID.BtnMistToggleID },

            ////////////////////////////////////////
            /// Probing Control
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnProbeZID },
            new AnyKeyGesture() { ControlId = PMID.BtnProbeXPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnProbeYPlusID },
            new AnyKeyGesture() { ControlId = PMID.BtnProbeXMinusID },
            new AnyKeyGesture() { ControlId = PMID.BtnProbeYMinusID },

            ////////////////////////////////////////
            /// Macro Control
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro1ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro2ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro3ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro4ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro5ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro6ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro7ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro8ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro9ID },
            new AnyKeyGesture() { ControlId = PMID.BtnExecuteMacro10ID },

            ////////////////////////////////////////
            /// Miscelaneous
            ////////////////////////////////////////
            new AnyKeyGesture() { ControlId = PMID.BtnJogIncCycleStepSwitcherId },

            new AnyKeyGesture() { ControlId = PMID.PlasmaBtnSetTorchID },
            new AnyKeyGesture() { ControlId = PMID.OxyBtnSetTorchID }
        };

        #region Fields

        /// <summary>
        /// Holds a list of all shortcuts loaded
        /// </summary>
        private Dictionary<CompositeID, KeyboardShortcutInfo> shortcuts = null;

        /// <summary>
        /// Holds a list of all key bindings loaded
        /// </summary>
        private Dictionary<Key, CompositeID> keyBindings = null;

        /// <summary>
        /// Holds a list of all CompositeIDs that correspond to a reposible button
        /// on the screen. When the machine exists ClosedState (in which there normally
        /// there will be no screen activity) it should trigger a call to those buttons
        /// in order to make the UI responsible again
        /// </summary>
        private HashSet<CompositeID> responsibleButtonsCompositeIDs = null;

        /// <summary>
        /// Lock object for the control action list
        /// </summary>
        private static object controlActionLock = new Object();

        /// <summary>
        /// Event to signal a new event occurred
        /// </summary>
        public event EventHandler<ControlActionEventArgs> ControlActionEvent;

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyboardManager()
        {
            this.responsibleButtonsCompositeIDs = new HashSet<CompositeID>();

            this.shortcuts = new Dictionary<CompositeID, KeyboardShortcutInfo>();

            this.keyBindings = new Dictionary<Key, CompositeID>();

            // Handle the machine state change, and the machine's readiness
            this.machineBusinessApp.AreControlsUpdated += this.HandleAreControlsUpdated;
        }

        /// <summary>
        /// Releases internal resources and clears lists
        /// </summary>
        public void ShutDown()
        {
            this.machineBusinessApp.AreControlsUpdated -= this.HandleAreControlsUpdated;

            this.shortcuts.Clear();

            this.keyBindings.Clear();
        }

        /// <summary>
        /// Load all the keyboard keys
        /// </summary>
        public void LoadKeyboard()
        {
            // Clear current shortcuts
            this.shortcuts.Clear();

            this.keyBindings.Clear();
        }

        /// <summary>
        /// Event that's fired when a keyboard key is pressed
        /// </summary>
        /// <param name="sender">Object sending this event</param>
        /// <param name="eventArgs">Event argument</param>
        public void Key_KeyDown(object sender, KeyEventArgs eventArgs)
        {
            Button buttonInFocus = Keyboard.FocusedElement as Button;

            // Suppress the processing of events on a focused button
            if (buttonInFocus != null)
            {
                // Suppress the processing of events when cancel is true
                if (buttonInFocus.IsCancel == true)
                {
                    return;
                }
            }

            //Creating a new CompositeID
            CompositeID currentShortcut = new CompositeID(
                KeyInterop.VirtualKeyFromKey(eventArgs.Key), (int)eventArgs.KeyboardDevice.Modifiers);

            CompositeID responsibleButtonCompositeID = Container.CompositeIDDetector.Detect(GUIExtensions.CreateMouseEventData(null, -1, -1, false, GUIExtensions.DetectResponsibleState().ButtonResponsibilityState.State));

            KeyboardShortcutInfo keyboardShortcutInfo = null;
            
            // To prevent crash from happening when two key are pressed at the same time
            bool hasFind = false;

            //Use error correction to fix conflict between shift and ctrl-shift
            if (eventArgs.Key == Key.System)
            {
                // To prevent crash from happening when two key are pressed at the same time
                if (currentShortcut.CustomAttribute == null)
                {
                    currentShortcut.CustomAttribute = (int)Key.None;
                }
            }
            else if (KeyInterop.VirtualKeyFromKey(eventArgs.Key) < 20)
            {
                //Use error correction to fix modifier-only key stroke
                currentShortcut.CustomAttribute = (int)Key.None;
            }

            // Retreive keyboard shortcut infos given the composite ID. Make a copy of the out variable
            if (this.shortcuts.TryGetValue(currentShortcut, out keyboardShortcutInfo) == true)
            {
                keyboardShortcutInfo = new KeyboardShortcutInfo(keyboardShortcutInfo.FormattedName,
                                                                  keyboardShortcutInfo.Modifiers,
                                                                  keyboardShortcutInfo.Key,
                                                                  keyboardShortcutInfo.CompositeID);

                hasFind = true;
            }

            // If the there is a responsible button active
            // check if this shortcut would probably break something on the responsible button
            // (for example an item navigator). If it is the case, do not fire this shortcut
            // getting rid of the mentioned buttons
            if (responsibleButtonCompositeID.IsNull == false)
            {
                foreach (KeyGesture buttonGesture in GetActivationKeyGestures(responsibleButtonCompositeID))
                {
                    if (buttonGesture.Key == eventArgs.Key)
                    {
                        if (eventArgs.KeyboardDevice.Modifiers == ModifierKeys.None &&
                            buttonGesture.Modifiers == ModifierKeys.None)
                        {
                            return;
                        }
                    }
                }
            }

            // To prevent crash from happening when two key are pressed at the same time (custom)
            if (hasFind == true)
            {
                // Only process shortcuts down events if the event has not been manually handled
                if (keyboardShortcutInfo != null && eventArgs.Handled == false)
                {
                    if (keyboardShortcutInfo.Modifiers == 0 && eventArgs.KeyboardDevice.Modifiers != ModifierKeys.None)
                    {
                        this.CheckSingleModifiers(kshi: keyboardShortcutInfo, eventArgs: eventArgs, keyDown: true);
                        return;
                    }

                    eventArgs.Handled = true;

                    keyboardShortcutInfo.Command.Execute(null);
                }
            }
        }

        /// <summary>
        /// Event that's fired when a keyboard key is released
        /// </summary>
        /// <param name="sender">Object sending this event</param>
        /// <param name="eventArgs">Event argument</param>
        public void Key_KeyUp(object sender, KeyEventArgs eventArgs)
        {
            //Creating a new CompositeID
            CompositeID currentShortcut = new CompositeID(KeyInterop.VirtualKeyFromKey(eventArgs.Key), (int)eventArgs.KeyboardDevice.Modifiers);

            //Is this key bound to a shortcut?
            KeyboardShortcutInfo keyboardShortcutInfo;

            //Use error correction to fix conflict between shift and ctrl-shift
            if (eventArgs.Key == Key.System)
            {
                currentShortcut.CustomAttribute = (int)Key.None;
            }
            else if (KeyInterop.VirtualKeyFromKey(eventArgs.Key) < 20)
            {
                //Use error correction to fix modifier-only key stroke
                currentShortcut.CustomAttribute = (int)Key.None;
            }

            // Enable-able/Max out commands that start with F1-F4
            this.handleActivatableCommandKeyNotification(eventArgs.Key, eventArgs.KeyboardDevice);

            if (this.shortcuts.TryGetValue(currentShortcut, out keyboardShortcutInfo) == true)
            {
                // Only process shortcuts up events if the event has not been manually handled
                if (!eventArgs.Handled && keyboardShortcutInfo != null)
                {
                    if (keyboardShortcutInfo.Modifiers == 0)
                    {
                        this.CheckSingleModifiers(kshi: keyboardShortcutInfo, eventArgs: eventArgs, keyDown: false);
                        return;
                    }

                    eventArgs.Handled = true;
                }
            }
        }

        /// <summary>
        /// Takes care of the notification (Up released) of commands that
        /// usually may be active (e.g. Safe z, Feed Rate Normal, Max feed rate - Keys: F1, F2, F3, F4)
        /// </summary>
        /// <param name="key">Key that was pressed</param>
        /// <param name="device">Input device keyboard</param>
        private void handleActivatableCommandKeyNotification(Key key, KeyboardDevice device)
        {
            /////////////////////////////
            // Jog mode commands: /////
            ///////////////////////////
            // Depending on the key released
            switch (key)
            {
                // Europe / US Fix for jog mode continuous command
                case Key.OemTilde:
                case Key.Back:
                // Key used for continuous step
                case Key.F1:
                    this.machineBusinessApp.DisableJogModeContinuous();
                    break;

                // Jog mode individual or the key used later in another context:
                case Key.F2:
                default:
                    this.machineBusinessApp.DisableJogModeIndividual();
                    break;
            }

            /////////////////////////
            // Feed rate commands: //
            /////////////////////////
            if (this.machineBusinessApp.IsNormalFeedratePressed == true)
            {
                // Disable the normal feed rate
                this.machineBusinessApp.ResetNormalFeedrate();
            }

            if (this.machineBusinessApp.IsMinFeedratePressed == true)
            {
                // Disable the minimum feed rate
                this.machineBusinessApp.IsMinFeedratePressed = false;
                // Hide the feedrate from the screen
                Container.FeedrateMonitorDataProvider.IsMin = false;
            }

            if (this.machineBusinessApp.IsMaxFeedratePressed == true && key == Key.F4)
            {
                // Disable the maximum feed rate
                this.machineBusinessApp.IsMaxFeedratePressed = false;
                // Hide the feedrate from the screen
                Container.FeedrateMonitorDataProvider.IsMax = false;
            }

            ///////////////////////////
            // Speed rate commands: //
            ///////////////////////////
            if (this.machineBusinessApp.IsNormalSpeedPressed == true)
            {
                // Disable the speed mode if it was active
                this.machineBusinessApp.ResetNormalSpindleSpeed();
            }

            if (this.machineBusinessApp.IsToggleSpindleSpeedPressed == true)
            {
                // Disable the speed mode if it was active
                this.machineBusinessApp.IsToggleSpindleSpeedPressed = false;
                // Hide the Speed from the screen
                Container.SpindleMonitorDataProvider.UnitsModeIsToggle = false;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Check the modifiers 
        /// NOTE: Only CTRL, SHIFT, and ALT right or left modifiers are checked here
        /// </summary>
        /// <param name="kshi"></param>
        /// <param name="eventArgs"></param>
        /// <param name="keyDown"></param>
        private void CheckSingleModifiers(KeyboardShortcutInfo kshi, KeyEventArgs eventArgs, bool keyDown)
        {
            Key modifierKey = KeyModifierMapper.GetKeyFromModifiers(eventArgs.KeyboardDevice.Modifiers);
            switch (modifierKey)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.LeftShift:
                case Key.RightShift:
                    break;
                default: return;
            }

            // KeyDown and KeyUp - When a modifier key only is pressed then the mapped specific modifier will be processed accordingly else general modifier will the processed for the rest.
            // No special processing for any other modifier option, the fall through is sufficient
            if (keyDown == true && kshi.Key == modifierKey && modifierKey == eventArgs.Key)
            {
                // To prevent crash from happening when two key are pressed at the same time (custom)
                if (kshi == null)
                {
                    return;
                }

                eventArgs.Handled = true;

                kshi.Command.Execute(null);
            }
            else if (keyDown == false && eventArgs.Key == modifierKey)
            {
                eventArgs.Handled = true;
            }
        }
        #endregion Private Methods
    }
}
