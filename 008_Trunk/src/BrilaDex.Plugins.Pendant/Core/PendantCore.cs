/*
 * Turns raw pendant controller reports into host control actions using the mappings of the active
 * profile, and relays device, user and host events as core events. Start stores the plugin entry
 * point, loads settings, starts the device manager, builds the mappings through UpdateControlsData
 * and starts USB monitoring. Each controller report goes through HandleControllerState under
 * shortcutLock: two switch controls select functions, the encoder and analog axes send scaled jog
 * values, and a button pressed with modifiers triggers a shortcut. Held press-and-release
 * functions are tracked in actionsInProgress and released when a report sends nothing. Host
 * updates refresh the available actions, the visual state and the subscribed control values, and
 * each one is announced through CoreEventFired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Helpers;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.Persistence;
using BrilaDex.Plugins.Pendant.UsbNotificationModule;
using BrilaDex.Plugins.Pendant.ViewModels;
using BrilaDex.Plugins.Pendant.Views;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant.Core
{
    /// <summary>
    /// Receives user, controller and device-manager events through the handler delegates it
    /// exposes, and publishes CoreEventFired. Start must run before controller input arrives,
    /// because every control action is sent through the entry point that Start stores.
    /// </summary>
    public class PendantCore : IUserEventsSubscriber, ICoreEventsPublisher, IControllerEventsSubscriber
    {
        /// <summary>
        /// Assigned in Initialize, so all three stay null when the object is built in design mode.
        /// Callers attach these delegates rather than the private methods.
        /// </summary>
        public EventHandler<EventArgs<UserEventContext>> UserEventsHandler { get; private set; }
        public EventHandler<EventArgs<ControllerEventContext>> ControllerEventsHandler { get; private set; }
        public EventHandler<EventArgs<bool>> PendantDeviceManagerEventHandler { get; private set; }
        /// <summary>
        /// Set in Start. Every outgoing action, the subscription request and the shutdown
        /// notification go through it, so methods that send actions assume Start has run.
        /// </summary>
        private PluginMain pluginEntryPoint;
        public event EventHandler<EventArgs<CoreEventContext>> CoreEventFired;
        /// <summary>
        /// Raises the event on whichever thread calls it. Callers that need the dispatcher thread
        /// marshal first, as HandleDeviceConnectionState does.
        /// </summary>
        protected void OnCoreEventFired(CoreEventContext data)
        {
            CoreEventFired?.Invoke(this, new EventArgs<CoreEventContext>(data));
        }


        /// <summary>
        /// Guards actionsInProgress only. UpdateActionsInProgress takes it, often while
        /// HandleControllerState already holds shortcutLock, so the order of taking the two locks
        /// is shortcutLock first, then this one.
        /// </summary>
        private readonly object actionsInProgressLock = new object();
        /// <summary>
        /// These services are resolved from the default container as fields initialize, so they
        /// must be registered before PendantCore is constructed.
        /// </summary>
        private XMLConfig config = SimpleIoc.Default.GetInstance<XMLConfig>();
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();
        private PendantVisualState visualState = SimpleIoc.Default.GetInstance<PendantVisualState>();
        private UsbNotification usbNotification = SimpleIoc.Default.GetInstance<UsbNotification>();
        /// <summary>
        /// Shutdown sets this to null, which is why several methods check it before use.
        /// </summary>
        private PendantDeviceManager pendantManager = SimpleIoc.Default.GetInstance<PendantDeviceManager>();
        private PendantLocalizationManager localization = SimpleIoc.Default.GetInstance<PendantLocalizationManager>();
        /// <summary>
        /// Read only for LoadedModule, when HandleControlsAvailable filters the host actions by
        /// module.
        /// </summary>
        private PendantVisualState pendantState = SimpleIoc.Default.GetInstance<PendantVisualState>();
        /// <summary>
        /// Serializes controller-state processing against profile remapping in UpdateControlsData,
        /// so the shortcut maps are not rebuilt while a report is being translated.
        /// </summary>
        private readonly object shortcutLock = new object();
        /// <summary>
        /// Functions currently marked as held. A report that sends no action uses this list to send
        /// value-0 releases for press-and-release functions.
        /// </summary>
        private List<CompositeID> actionsInProgress = new List<CompositeID>();

        /// <summary>
        /// Functions treated as stepped values. Increase and Decrease presses send plus or minus
        /// the step, so a +1 press on FR override sends 10. Encoder or axis values for these IDs
        /// are multiplied by 20 and rounded to whole steps before the jog multiplier is applied.
        /// </summary>
        private Dictionary<CompositeID, double> incrementals = new Dictionary<CompositeID, double>
        {
            { PMID.FROverrideIncrementalID, 10.0d },
            { PMID.RROverrideIncrementalID, 10.0d },
            { PMID.SPOverrideIncrementalID, 10.0d },
            { PMID.PlasmaVoltageIncrementalID, 1.0d },
        };

        /// <summary>
        /// Second-switch selections that act as speed settings rather than as axes. While one is
        /// selected, its host value becomes the jog multiplier, and the encoder drives the axis
        /// picked by the first switch.
        /// </summary>
        private readonly HashSet<CompositeID> _jogOnCurrentAxisWithOverride = new HashSet<CompositeID>
        {
            PMID.JogCurrentAxisVeryLowID,
            PMID.JogCurrentAxisLowID,
            PMID.JogCurrentAxisMaxID
        };


        /// <summary>
        /// Maps the axis control picked by the first switch to its zero command. Only Axis0 to
        /// Axis5 are listed, so SendZeroCurrentAxisCommand does nothing for other selections.
        /// </summary>
        private readonly Dictionary<PendantControl, CompositeID> _zeroAxisFunctions = new Dictionary<PendantControl, CompositeID>
        {
           { PendantControl.Axis0, PMID.BtnZeroXID }, { PendantControl.Axis1, PMID.BtnZeroYID }, { PendantControl.Axis2, PMID.BtnZeroZID }, { PendantControl.Axis3, PMID.BtnZeroAID }, { PendantControl.Axis4, PMID.BtnZeroBID }, { PendantControl.Axis5, PMID.BtnZeroCID }
        };

        /// <summary>
        /// Same axis coverage as the zero table, used by SendHalfCurrentAxisCommand. Selections
        /// outside Axis0 to Axis5 send nothing.
        /// </summary>
        private readonly Dictionary<PendantControl, CompositeID> _halfAxisFunctions = new Dictionary<PendantControl, CompositeID>
        {
           { PendantControl.Axis0, PMID.BtnHalfXId }, { PendantControl.Axis1, PMID.BtnHalfYId }, { PendantControl.Axis2, PMID.BtnHalfZId }, { PendantControl.Axis3, PMID.BtnHalfAId }, { PendantControl.Axis4, PMID.BtnHalfBId }, { PendantControl.Axis5, PMID.BtnHalfCId }
        };


        /// <summary>
        /// Sent in this order by SendZeroAllAxesCommand. It includes U, V and W, which have no
        /// per-axis zero entry above.
        /// </summary>
        private List<CompositeID> allAxesZeroCommands = new List<CompositeID>
        {
            PMID.BtnZeroXID, PMID.BtnZeroYID, PMID.BtnZeroZID, PMID.BtnZeroAID, PMID.BtnZeroBID, PMID.BtnZeroCID, PMID.BtnZeroUID, PMID.BtnZeroVID, PMID.BtnZeroWID
        };

        /// <summary>
        /// Links each analog jog function to its minus and plus button commands.
        /// SendChangedCurrentValue uses this to turn an increase or decrease on a selected analog
        /// axis into a discrete jog press. It later releases the same direction through
        /// CurrentAction, which these shared pair objects keep between calls.
        /// </summary>
        private Dictionary<CompositeID, ActionMappingPair> axisMappingPairs = new Dictionary<CompositeID, ActionMappingPair>
        {
            { PMID.JogXAnalogID, new ActionMappingPair(PMID.BtnJogXMinusID, PMID.BtnJogXPlusID)},
            { PMID.JogYAnalogID, new ActionMappingPair(PMID.BtnJogYMinusID, PMID.BtnJogYPlusID)},
            { PMID.JogZAnalogID, new ActionMappingPair(PMID.BtnJogZMinusID, PMID.BtnJogZPlusID)},
            { PMID.JogAAnalogID, new ActionMappingPair(PMID.BtnJogAMinusID, PMID.BtnJogAPlusID)},
            { PMID.JogBAnalogID, new ActionMappingPair(PMID.BtnJogBMinusID, PMID.BtnJogBPlusID)},
            { PMID.JogCAnalogID, new ActionMappingPair(PMID.BtnJogCMinusID, PMID.BtnJogCPlusID)},
            { PMID.JogUAnalogID, new ActionMappingPair(PMID.BtnJogUMinusID, PMID.BtnJogUPlusID)},
            { PMID.JogVAnalogID, new ActionMappingPair(PMID.BtnJogVMinusID, PMID.BtnJogVPlusID)},
            { PMID.JogWAnalogID, new ActionMappingPair(PMID.BtnJogWMinusID, PMID.BtnJogWPlusID)}
        };

        /// <summary>
        /// Controls that act as modifiers, with the flag each one contributes. The profile loaders
        /// remove these controls from _currentMainButtons, so a control can't act both as a
        /// modifier and as the main button of a shortcut.
        /// </summary>
        private Dictionary<PendantControl, ModifierButtons> _currentModifiers = new Dictionary<PendantControl, ModifierButtons>();
        /// <summary>
        /// Only the keys are read: a control must be listed here to be accepted as the main button
        /// of a combination.
        /// </summary>
        private Dictionary<PendantControl, bool> _currentMainButtons = new Dictionary<PendantControl, bool>();
        /// <summary>
        /// Latest raw value of each analog control. Listing a control here makes
        /// HandleControllerState treat it as motion. The encoder path also writes into this map
        /// under the key of the selected axis, and the indexer adds that key if it is absent.
        /// </summary>
        private Dictionary<PendantControl, float> _currentAxesValues = new Dictionary<PendantControl, float>();
        /// <summary>
        /// Shortcut table from a modifier set plus a main button to a function. When a profile
        /// lists the same combination twice, the first entry is kept.
        /// </summary>
        private Dictionary<ButtonCombination, CompositeID> _buttonsToCompositeID = new Dictionary<ButtonCombination, CompositeID>();
        /// <summary>
        /// Functions the host marks as press-and-release. HandleControlsAvailable rebuilds this
        /// set, and it decides which held actions need a value-0 release.
        /// </summary>
        private HashSet<CompositeID> pressAndReleaseActions = new HashSet<CompositeID>();
        /// <summary>
        /// Maps an axis or switch-position control to its function entry. It also resolves switch
        /// positions into the functions selected by Switch0 and Switch1.
        /// </summary>
        private Dictionary<PendantControl, IPendantFunction> _axesToCompositeID = new Dictionary<PendantControl, IPendantFunction>();


        /// <summary>
        /// These properties expose the backing dictionaries themselves. Changes made through them,
        /// or a replaced instance, take effect in the next controller-state pass.
        /// </summary>
        public Dictionary<PendantControl, ModifierButtons> CurrentModifiers { get => _currentModifiers; set => _currentModifiers = value; }
        public Dictionary<PendantControl, bool> CurrentMainButtons { get => _currentMainButtons; set => _currentMainButtons = value; }
        public Dictionary<PendantControl, float> CurrentAxesValues { get => _currentAxesValues; set => _currentAxesValues = value; }
        public Dictionary<PendantControl, IPendantFunction> AxesToCompositeID { get => _axesToCompositeID; set => _axesToCompositeID = value; }
        public Dictionary<ButtonCombination, CompositeID> ButtonsToCompositeID { get => _buttonsToCompositeID; set => _buttonsToCompositeID = value; }


        #region ----  Init and Help Methods  ----

        /// <summary>
        /// Event wiring and host control access happen only at run time. The field initializers
        /// still run in design mode and resolve their services from the container.
        /// </summary>
        public PendantCore()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Wires the handler delegates and subscribes to device-list changes. It then sets the jog
        /// multiplier to the JogCurrentAxisMax host value, which is also the value used whenever no
        /// speed selection from _jogOnCurrentAxisWithOverride is active.
        /// </summary>
        private void Initialize()
        {
            UserEventsHandler = HandleUserEvents;
            ControllerEventsHandler = HandleControllerEvents;
            PendantDeviceManagerEventHandler = HandlePendantDeviceManagerEvents;
            pendantManager.PendantDeviceManagerEventFired += PendantDeviceManagerEventHandler;

            controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(PMID.JogCurrentAxisMaxID));
        }

        /// <summary>
        /// True while the pendant window is open. Only dispatcher-thread code reads and writes it:
        /// RequestMainWindow and the window's Closing handler.
        /// </summary>
        private bool mainViewShown;
        /// <summary>
        /// Device type of the last applied profile. HandleControllerState applies modifier-based
        /// rate changes only when it is XInput.
        /// </summary>
        private PendantInputType currentProfileType;
        /// <summary>
        /// Ensures the host subscription is requested only once, on the first list of available
        /// actions.
        /// </summary>
        private bool subscriptionRequested;
        /// <summary>
        /// Functions selected by the two switches. The first picks an axis; the second picks an
        /// axis, a speed or an incremental value. Both keep their value between reports until a
        /// switch reports a new position.
        /// </summary>
        private IPendantFunction currentFunctionForFirstSwitch = null, currentFunctionForSecondSwitch = null;


        /// <summary>
        /// Handles the event on a new task, so the event source returns immediately. As a result,
        /// ApplySettings runs off the UI thread, and UpdateControlsData takes shortcutLock for it.
        /// </summary>
        private void HandleUserEvents(object sender, EventArgs<UserEventContext> args)
        {
            HelperMethods.StartNewTask(() =>
            {
                switch (args.Data.EventType)
                {
                    case UserEventType.ApplyPluginSettings:
                        this.ApplySettings();
                        break;
                    case UserEventType.SupportedDevicesRequested:
                        pendantManager?.UpdateSupportedDevices();
                        break;
                    case UserEventType.ApplyDeviceSettings:
                        pendantManager.ApplyDeviceSettings(args.Data.Payload);
                        break;
                }
            });
        }

        /// <summary>
        /// A negative profile ID means no usable profile: all mappings are cleared, so controller
        /// input produces no actions. Otherwise the profile is cast to the type its DeviceType
        /// names. If the cast does not match, it gives null and the loader returns without changing
        /// anything.
        /// </summary>
        private void UpdateCurrentProfileData(IPendantProfile info)
        {
            if (info.Id < 0)
            {
                ClearPendantControls();
                return;
            }
            currentProfileType = info.DeviceType;
            switch (currentProfileType)
            {
                case PendantInputType.XInput:
                    UpdateFromXInputProfile(info as XInputProfile);
                    break;
                case PendantInputType.ObneVik:
                    UpdateFromObneVikProfile(info as ObneVikProfile);
                    break;
                case PendantInputType.WHB04LPendant:
                    UpdateFromWhb04LPendantProfile(info as Whb04LPendantProfile);
                    break;
                case PendantInputType.WHB04BPendant:
                    UpdateFromWhb04BPendantProfile(info as Whb04BPendantProfile);
                    break;
                default:
                    // For an unsupported device type, the previous mappings stay in place and only
                    // a warning is logged.
                    PMExceptionHandler.LogMessage($"Unable to update profile settings for given device <{info.DeviceType}>: operation not implemented for this device", PMExceptionHandler.Level.Warn, nameof(PendantCore));
                    break;
            }
        }

        /// <summary>
        /// Leaves currentFunctionForSecondSwitch and currentProfileType as they were.
        /// </summary>
        private void ClearPendantControls()
        {
            this.currentFunctionForFirstSwitch = null;
            _currentMainButtons.Clear();
            _currentAxesValues.Clear();
            _currentModifiers.Clear();
            _buttonsToCompositeID.Clear();
            _axesToCompositeID.Clear();
        }

        /// <summary>
        /// Rebuilds every map from the XInput controller's mapped buttons and axes plus the
        /// profile. Buttons start released and axes start at 0. Any button the profile uses as a
        /// modifier is taken out of the main buttons. For duplicate entries the first one is kept.
        /// </summary>
        private void UpdateFromXInputProfile(XInputProfile info)
        {
            if (info == null)
            {
                return;
            }

            _currentMainButtons.Clear();
            // The controller instance is looked up in the container by the device type name each
            // time a profile is loaded.
            foreach (var button in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.XInput.ToString()).GetMappedButtons())
            {
                _currentMainButtons.Add(button, false);
            }

            _currentAxesValues.Clear();
            foreach (var axis in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.XInput.ToString()).GetMappedAxes())
            {
                _currentAxesValues.Add(axis, 0.0f);
            }

            _currentModifiers.Clear();
            foreach (var modif in info.Modifiers)
            {
                // A button listed twice as a modifier keeps the flag from its first entry.
                if (!_currentModifiers.Keys.Contains(modif.Button))
                {
                    _currentModifiers.Add(modif.Button, modif.Modifier);
                    _currentMainButtons.Remove(modif.Button);
                }
            }

            _buttonsToCompositeID.Clear();
            foreach (var button in info.ButtonShortcuts)
            {
                var combination = new ButtonCombination(button.Button, button.ModifiersApplied);
                if (!_buttonsToCompositeID.ContainsKey(combination))
                {
                    _buttonsToCompositeID.Add(combination, button.FunctionID);
                }
            }

            _axesToCompositeID.Clear();
            foreach (var axis in info.AxisShortcuts)
            {
                if (!_axesToCompositeID.ContainsKey(axis.Button))
                {
                    _axesToCompositeID.Add(axis.Button, axis);
                }
            }
        }

        /// <summary>
        /// Does the same rebuild as the XInput loader, except that modifiers are cleared and not
        /// read from this profile type. Every mapped button therefore stays a main button, and
        /// combinations carry no modifiers.
        /// </summary>
        private void UpdateFromObneVikProfile(ObneVikProfile info)
        {
            if (info == null)
            {
                return;
            }

            _currentModifiers.Clear();
            _currentMainButtons.Clear();
            foreach (var button in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.ObneVik.ToString()).GetMappedButtons())
            {
                _currentMainButtons.Add(button, false);
            }

            _currentAxesValues.Clear();
            foreach (var axis in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.ObneVik.ToString()).GetMappedAxes())
            {
                _currentAxesValues.Add(axis, 0.0f);
            }

            _buttonsToCompositeID.Clear();
            foreach (var button in info.ButtonShortcuts)
            {
                var combination = new ButtonCombination(button.Button, button.ModifiersApplied);
                if (!_buttonsToCompositeID.ContainsKey(combination))
                {
                    _buttonsToCompositeID.Add(combination, button.FunctionID);
                }
            }

            _axesToCompositeID.Clear();
            foreach (var axis in info.AxisShortcuts)
            {
                if (!_axesToCompositeID.ContainsKey(axis.Button))
                {
                    _axesToCompositeID.Add(axis.Button, axis);
                }
            }
        }

        /// <summary>
        /// Works like the ObneVik loader, for the WHB04L type: no modifiers are taken from the
        /// profile.
        /// </summary>
        private void UpdateFromWhb04LPendantProfile(Whb04LPendantProfile info)
        {
            if (info == null)
            {
                return;
            }

            _currentModifiers.Clear();
            _currentMainButtons.Clear();
            foreach (var button in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04LPendant.ToString()).GetMappedButtons())
            {
                _currentMainButtons.Add(button, false);
            }

            _currentAxesValues.Clear();
            foreach (var axis in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04LPendant.ToString()).GetMappedAxes())
            {
                _currentAxesValues.Add(axis, 0.0f);
            }

            _buttonsToCompositeID.Clear();
            foreach (var button in info.ButtonShortcuts)
            {
                var combination = new ButtonCombination(button.Button, button.ModifiersApplied);
                if (!_buttonsToCompositeID.ContainsKey(combination))
                {
                    _buttonsToCompositeID.Add(combination, button.FunctionID);
                }
            }

            _axesToCompositeID.Clear();
            foreach (var axis in info.AxisShortcuts)
            {
                if (!_axesToCompositeID.ContainsKey(axis.Button))
                {
                    _axesToCompositeID.Add(axis.Button, axis);
                }
            }
        }

        /// <summary>
        /// Works like the XInput loader, modifiers included, for the WHB04B type.
        /// </summary>
        private void UpdateFromWhb04BPendantProfile(Whb04BPendantProfile info)
        {
            if (info == null)
            {
                return;
            }

            _currentMainButtons.Clear();
            foreach (var button in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04BPendant.ToString()).GetMappedButtons())
            {
                _currentMainButtons.Add(button, false);
            }

            _currentAxesValues.Clear();
            foreach (var axis in SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04BPendant.ToString()).GetMappedAxes())
            {
                _currentAxesValues.Add(axis, 0.0f);
            }

            _currentModifiers.Clear();
            foreach (var modif in info.Modifiers)
            {
                if (!_currentModifiers.Keys.Contains(modif.Button))
                {
                    _currentModifiers.Add(modif.Button, modif.Modifier);
                    _currentMainButtons.Remove(modif.Button);
                }
            }

            _buttonsToCompositeID.Clear();
            foreach (var button in info.ButtonShortcuts)
            {
                var combination = new ButtonCombination(button.Button, button.ModifiersApplied);
                if (!_buttonsToCompositeID.ContainsKey(combination))
                {
                    _buttonsToCompositeID.Add(combination, button.FunctionID);
                }
            }

            _axesToCompositeID.Clear();
            foreach (var axis in info.AxisShortcuts)
            {
                if (!_axesToCompositeID.ContainsKey(axis.Button))
                {
                    _axesToCompositeID.Add(axis.Button, axis);
                }
            }
        }



        /// <summary>
        /// ControlsChanged is expected to carry the map of changed control values.
        /// DeviceConnectionStateChanged carries the connection state. Other event types are
        /// ignored.
        /// </summary>
        private void HandleControllerEvents(object sender, EventArgs<ControllerEventContext> args)
        {
            switch (args.Data.EventType)
            {
                case ControllerEventType.ControlsChanged:
                    HandleControllerState(args.Data.Payload as Dictionary<PendantControl, float>);
                    break;
                case ControllerEventType.DeviceConnectionStateChanged:
                    HandleDeviceConnectionState((PendantConnectionState)args.Data.Payload);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// On disconnect, the supported-device list is refreshed before the state is published. The
        /// core event is raised on the dispatcher thread, so listeners receive it there.
        /// </summary>
        private void HandleDeviceConnectionState(PendantConnectionState state)
        {
            if (state == PendantConnectionState.Disconnected)
            {
                if (pendantManager != null)
                {
                    pendantManager.UpdateSupportedDevices();
                }
            }
            HelperMethods.RunInDispatcherThread(() =>
            {
                OnCoreEventFired(new CoreEventContext(CoreEventType.DeviceStateUpdated, state));
            });

        }

        /// <summary>
        /// The bool argument is not read. Any manager event republishes the full supported-device
        /// list.
        /// </summary>
        private void HandlePendantDeviceManagerEvents(object sender, EventArgs<bool> args)
        {
            OnCoreEventFired(new CoreEventContext(CoreEventType.SupportedDevices, pendantManager.SupportedDevices));
        }

        /// <summary>
        /// Translates one controller report into actions under shortcutLock. Entries are classified
        /// in this order: switch positions, encoder, modifiers, mapped axes, main buttons. If any
        /// motion entry appears, only axis actions are sent and button shortcuts in the same report
        /// are ignored. Otherwise the pressed modifiers plus the last pressed main button are
        /// looked up as a shortcut.
        /// </summary>
        private void HandleControllerState(Dictionary<PendantControl, float> state)
        {
            lock (this.shortcutLock)
            {
                // An empty report sends nothing, so it falls through to releasing all held
                // actions.
                bool actionSent = false;

                if (state.Count > 0)
                {
                    bool motionButtonPressed = false;
                    ButtonCombination combination = new ButtonCombination();
                    List<ButtonCombination> allOfThem = new List<ButtonCombination>();

                    foreach (var item in state)
                    {
                        // A switch value carries a control code as a float. It is truncated to int
                        // and looked up in AxesToCompositeID, so None or an unmapped position
                        // selects nothing. Held actions are released first, so press-and-release
                        // functions of the old selection are ended.
                        if (item.Key.Equals(PendantControl.Switch0))
                        {
                            this.UpdateActionsInProgress(null);

                            var funcID = (PendantControl)(int)item.Value;
                            currentFunctionForFirstSwitch = funcID == PendantControl.None ? null : (AxesToCompositeID.ContainsKey(funcID) ? AxesToCompositeID[funcID] : null);
                            pendantManager.HandleControlsUpdate(null);
                        }
                        else if (item.Key.Equals(PendantControl.Switch1))
                        {
                            this.UpdateActionsInProgress(null);

                            var funcID = (PendantControl)(int)item.Value;
                            currentFunctionForSecondSwitch = funcID == PendantControl.None ? null : (AxesToCompositeID.ContainsKey(funcID) ? AxesToCompositeID[funcID] : null);
                            // The multiplier follows the second switch. A speed selection uses its
                            // own host value, and any other mapped selection resets the multiplier
                            // to the JogCurrentAxisMax value. An unmapped position leaves the
                            // multiplier unchanged.
                            if (currentFunctionForSecondSwitch != null)
                            {
                                if (_jogOnCurrentAxisWithOverride.Contains(currentFunctionForSecondSwitch.FunctionID))
                                {
                                    controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(currentFunctionForSecondSwitch.FunctionID));
                                }
                                else
                                {
                                    controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(PMID.JogCurrentAxisMaxID));
                                }
                            }
                            pendantManager.HandleControlsUpdate(null);
                        }
                        else if (item.Key.Equals(PendantControl.Encoder0))
                        {
                            // The encoder has no mapping of its own, so its value is stored under
                            // the button of the selected function. With a speed selection on the
                            // second switch, it drives the first switch's axis. With any other
                            // second-switch function, it drives that function. With no second
                            // switch, it drives the first switch's axis at the maximum multiplier.
                            // If neither switch selects anything, the encoder is ignored.
                            ButtonCombination comb = new ButtonCombination();
                            if (currentFunctionForSecondSwitch != null)
                            {
                                if (_jogOnCurrentAxisWithOverride.Contains(currentFunctionForSecondSwitch.FunctionID))
                                {
                                    controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(currentFunctionForSecondSwitch.FunctionID));
                                    if (currentFunctionForFirstSwitch != null)
                                    {

                                        comb.Button = currentFunctionForFirstSwitch.Button;
                                    }
                                }
                                else
                                {
                                    controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(PMID.JogCurrentAxisMaxID));
                                    comb.Button = currentFunctionForSecondSwitch.Button;
                                }
                                allOfThem.Add(comb);
                                motionButtonPressed = true;
                                _currentAxesValues[comb.Button] = item.Value;
                            }
                            else if (currentFunctionForFirstSwitch != null)
                            {
                                controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, controls.GetHostControlValue(PMID.JogCurrentAxisMaxID));
                                comb.Button = currentFunctionForFirstSwitch.Button;
                                allOfThem.Add(comb);
                                _currentAxesValues[comb.Button] = item.Value;
                                motionButtonPressed = true;
                            }

                        }
                        else if (CurrentModifiers.TryGetValue(item.Key, out ModifierButtons tmp))
                        {
                            // A modifier or main button counts as pressed only above 0.25, so a
                            // value of 0.2 is ignored. Modifier flags are combined with OR across
                            // all pressed modifiers.
                            if (item.Value > 0.25f)
                            {
                                combination.Modifiers |= tmp;
                            }
                        }
                        else if (_currentAxesValues.Keys.Contains(item.Key))
                        {
                            ButtonCombination comb = new ButtonCombination
                            {
                                Button = item.Key
                            };
                            motionButtonPressed = true;
                            _currentAxesValues[item.Key] = item.Value;
                            allOfThem.Add(comb);
                        }
                        else if (_currentMainButtons.Keys.Contains(item.Key) && item.Value > 0.25f)
                        {
                            // When several main buttons are pressed, the last one in the report
                            // wins.
                            combination.Button = item.Key;
                        }
                    }

                    if (motionButtonPressed)
                    {
                        foreach (var item in allOfThem)
                        {
                            ControlAction axisAction = new ControlAction();
                            // The axis value is rounded to 2 decimals, and for XInput it is
                            // divided by every change rate whose modifier flag is held.
                            // Incremental functions are converted to whole steps. The result is
                            // then multiplied by the jog multiplier. Example: 0.8 with a held rate
                            // of 4 gives 0.2; for FR override, 0.37 becomes round(7.4) = 7 steps
                            // before the multiplier.
                            if (AxesToCompositeID.TryGetValue(item.Button, out IPendantFunction axisCommand))
                            {
                                axisAction.ControlID = axisCommand.FunctionID;
                                double axisValue = Math.Round(_currentAxesValues[item.Button], 2);
                                // A positive value marks the function as held, and 0 or a negative
                                // value removes it. Only the positive direction is tracked in the
                                // held list.
                                this.UpdateActionsInProgress(axisCommand.FunctionID, axisValue);
                                if (currentProfileType.Equals(PendantInputType.XInput))
                                {
                                    // The cast assumes that XInput axis entries are
                                    // AxisShortcutRates instances.
                                    foreach (var chaneValuesRate in ((AxisShortcutRates)axisCommand).ValueChangeRates)
                                    {
                                        if (combination.Modifiers.HasFlag(chaneValuesRate.Modifier))
                                        {
                                            axisValue /= chaneValuesRate.ChangeRate;
                                        }
                                    }
                                }

                                if (this.incrementals.ContainsKey(axisAction.ControlID))
                                {
                                    axisValue = Math.Round(axisValue * 20.0d);
                                }
                                axisValue *= controls.GetHostControlValue(PMID.JogCurrentAxisMultiplierID);
                                axisAction.ControlValue = axisValue;
                                actionSent = true;
                                // Each axis builds its own action object before the dispatcher
                                // call, and the lambda captures that instance.
                                HelperMethods.RunInDispatcherThread(() =>
                                {
                                    pluginEntryPoint.SendControlAction(axisAction);
                                });
                            }
                        }

                    }
                    else
                    {
                        ControlAction action = new ControlAction();
                        // Special functions are executed here rather than forwarded. Increase and
                        // Decrease act on the switch selections, Zero and Half current axis use
                        // the first switch's axis, and Zero all axes sends one command per axis.
                        // Every other function is forwarded with value 1. Each function is first
                        // recorded as held, so a later report without actions can release it.
                        if (ButtonsToCompositeID.TryGetValue(combination, out CompositeID function))
                        {
                            actionSent = true;
                            UpdateActionsInProgress(function, 1);
                            if (function.Equals(PMID.BtnIncreaseValueID))
                            {
                                SendChangedCurrentValue(1);
                            }
                            else if (function.Equals(PMID.BtnDecreaseValueID))
                            {
                                SendChangedCurrentValue(-1);
                            }
                            else if (function.Equals(PMID.BtnZeroCurrentAxisID))
                            {
                                this.SendZeroCurrentAxisCommand();
                            }
                            else if (function.Equals(PMID.BtnHalfCurrentAxis))
                            {
                                this.SendHalfCurrentAxisCommand();
                            }
                            else if (function.Equals(PMID.BtnZeroAllAxesID))
                            {
                                this.SendZeroAllAxesCommand();
                            }
                            else
                            {
                                action.ControlID = function;
                                action.ControlValue = 1.0d;
                                HelperMethods.RunInDispatcherThread(() =>
                                {
                                    pluginEntryPoint.SendControlAction(action);
                                });
                            }
                        }
                    }
                }
                // This is what ends a press-and-release action. The report after a button goes up
                // matches nothing, and that triggers the value-0 release.
                if (actionSent == false)
                {
                    this.UpdateActionsInProgress(null);
                }
            }
        }

        /// <summary>
        /// Sends all nine zero commands from one dispatcher callback, in the list's order, each
        /// with value 1.
        /// </summary>
        private void SendZeroAllAxesCommand()
        {
            HelperMethods.RunInDispatcherThread(() =>
            {
                foreach (var cmd in this.allAxesZeroCommands)
                {
                    ControlAction actionAxesZero = new ControlAction(cmd, 1.0, "", CMDModifiers.None);
                    this.pluginEntryPoint.SendControlAction(actionAxesZero);
                }
            });
        }

        /// <summary>
        /// The value is +1, -1 or 0 (release). An incremental second-switch selection takes
        /// priority and receives the value times its step, so -1 on RR override gives -10.
        /// Otherwise the first switch decides: an analog jog axis presses its plus or minus button,
        /// or on 0 releases the direction remembered in CurrentAction; an incremental function gets
        /// the scaled step; any other function gets the value unchanged.
        /// </summary>
        private void SendChangedCurrentValue(double value)
        {
            ControlAction action = new ControlAction();
            ActionMappingPair bAction = null;
            bool secondSwitchCmdSent = false;
            if ((this.currentFunctionForSecondSwitch != null) && this.incrementals.ContainsKey(this.currentFunctionForSecondSwitch.FunctionID))
            {
                action.ControlID = this.currentFunctionForSecondSwitch.FunctionID;
                action.ControlValue = value * this.incrementals[this.currentFunctionForSecondSwitch.FunctionID];
                secondSwitchCmdSent = true;
                HelperMethods.RunInDispatcherThread(() =>
                {
                    pluginEntryPoint.SendControlAction(action);
                });
            }
            if (currentFunctionForFirstSwitch != null && !secondSwitchCmdSent)
            {
                if (this.axisMappingPairs.TryGetValue(currentFunctionForFirstSwitch.FunctionID, out bAction))
                {
                    if (value > 0)
                    {
                        bAction.CurrentAction = bAction.PositiveAction;
                        action.ControlID = bAction.PositiveAction;
                        action.ControlValue = 1d;
                    }
                    else if (value < 0)
                    {
                        bAction.CurrentAction = bAction.NegativeAction;
                        action.ControlID = bAction.NegativeAction;
                        action.ControlValue = 1d;
                    }
                    else if (bAction.CurrentAction != null)
                    {
                        action.ControlID = bAction.CurrentAction;
                        action.ControlValue = 0d;
                        bAction.CurrentAction = null;
                    }
                }
                else if (this.incrementals.ContainsKey(currentFunctionForFirstSwitch.FunctionID))
                {
                    action.ControlID = currentFunctionForFirstSwitch.FunctionID;
                    action.ControlValue = value * this.incrementals[this.currentFunctionForFirstSwitch.FunctionID];
                }
                else
                {
                    action.ControlID = this.currentFunctionForFirstSwitch.FunctionID;
                    action.ControlValue = value;
                }

                HelperMethods.RunInDispatcherThread(() =>
                {
                    pluginEntryPoint.SendControlAction(action);
                });
            }
        }

        /// <summary>
        /// Does nothing when no axis is selected or when the selected axis has no zero command.
        /// </summary>
        private void SendZeroCurrentAxisCommand()
        {
            if (currentFunctionForFirstSwitch is null)
            {
                return;
            }

            if (!_zeroAxisFunctions.TryGetValue(currentFunctionForFirstSwitch.Button, out CompositeID cmdZero))
            {
                return;
            }
            ControlAction zeroAxisAction = new ControlAction
            {
                ControlID = cmdZero,
                ControlValue = 1.0d
            };

            HelperMethods.RunInDispatcherThread(() =>
            {
                pluginEntryPoint.SendControlAction(zeroAxisAction);
            });
        }

        /// <summary>
        /// Follows the same rules as the zero command, using the half-axis table.
        /// </summary>
        private void SendHalfCurrentAxisCommand()
        {
            if (currentFunctionForFirstSwitch is null)
            {
                return;
            }
            if (!_halfAxisFunctions.TryGetValue(currentFunctionForFirstSwitch.Button, out CompositeID cmdHalf))
            {
                return;
            }
            ControlAction halfAxisAction = new ControlAction
            {
                ControlID = cmdHalf,
                ControlValue = 1.0d
            };

            HelperMethods.RunInDispatcherThread(() =>
            {
                pluginEntryPoint.SendControlAction(halfAxisAction);
            });
        }

        /// <summary>
        /// With a null ID, releases every held press-and-release function and empties the list.
        /// Increase and Decrease are released through SendChangedCurrentValue(0), which stops the
        /// jog direction or sends a zero step; other functions get a value-0 action. With an ID, a
        /// positive value adds it once, and 0 or less removes it.
        /// </summary>
        private void UpdateActionsInProgress(CompositeID actionID, double actionValue = 0)
        {
            lock (this.actionsInProgressLock)
            {
                if (actionID is null)
                {
                    // Held functions that are not press-and-release are dropped from the list
                    // without sending any release.
                    foreach (var action in this.actionsInProgress)
                    {
                        if (this.pressAndReleaseActions.Contains(action))
                        {
                            if (action.Equals(PMID.BtnDecreaseValueID) || action.Equals(PMID.BtnIncreaseValueID))
                            {
                                this.SendChangedCurrentValue(0);
                                continue;
                            }
                            HelperMethods.RunInDispatcherThread(() =>
                            {
                                pluginEntryPoint.SendControlAction(new ControlAction(action, 0, "", CMDModifiers.None));
                            });
                        }
                    }
                    actionsInProgress.Clear();
                    return;
                }

                if (actionValue > 0)
                {
                    if (!actionsInProgress.Contains(actionID))
                    {

                        actionsInProgress.Add(actionID);
                    }

                }
                else if (actionsInProgress.Contains(actionID))
                {
                    actionsInProgress.Remove(actionID);
                }
            }
           
        }

        #endregion

        #region ----  Plugin Methods Implemented  ----

        /// <summary>
        /// The order of steps matters. The entry point is stored first because later steps can send
        /// through it. Settings are loaded before UpdateControlsData reads them, and the device
        /// manager is started before UpdateControlsData hands it the active profile. USB monitoring
        /// starts on a background task only after the handler is attached, so arrivals reported
        /// from the start are received.
        /// </summary>
        public void Start(PluginMain entryPoint)
        {
            this.pluginEntryPoint = entryPoint;
            var keyboardManager = SimpleIoc.Default.GetInstance<PendantKeyboardManager>();
            controls.PendantSettings = config.GetConfig();
            pendantManager?.Start(this);

            this.UpdateControlsData();

            usbNotification.UsbDeviceEventFired += HandleUsbDeviceConnectivityEvents;
            HelperMethods.StartNewTask(() =>
            {
                usbNotification.StartMonitoring();
            });
        }



        private void HandleUsbDeviceConnectivityEvents(object sender, EventArgs<UsbDeviceEventData> e)
        {
            this.UpdateAvailableDevices(e.Data);
        }

        /// <summary>
        /// Arrival and removal events update the manager's device list by device path. Other event
        /// types are ignored, and nothing happens after Shutdown has cleared the manager.
        /// </summary>
        private void UpdateAvailableDevices(UsbDeviceEventData deviceUpdateData)
        {
            if (this.pendantManager != null)
            {
                switch (deviceUpdateData.Type)
                {
                    case DeviceEventType.Arrived:
                        this.pendantManager.AddToSupportedDevices(deviceUpdateData.DevicePath);
                        break;
                    case DeviceEventType.Removed:
                        this.pendantManager.RemoveFromSupportedDevices(deviceUpdateData.DevicePath);
                        break;
                }
            }
        }

        /// <summary>
        /// Each payload is cast with as. A payload of the wrong type gives null, and the handler
        /// then returns early.
        /// </summary>
        public void HandleHostInfoUpdates(HostInfoContext context)
        {
            switch (context.InfoType)
            {
                case HostInfoType.ControlActionsAvailable:
                    HandleControlsAvailable(context.Payload as ControlActionsPackage);
                    break;
                case HostInfoType.HostVisualState:
                    HandleHostVisualState(context.Payload as VisualStatePackage);
                    break;
                case HostInfoType.ControlsState:
                    HandleControlsState(context.Payload as ControlStatePackage);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Rebuilds the selectable actions from scratch. Index 0 is always a localized Not Selected
        /// entry with an empty CompositeID. It is followed by the host actions whose required
        /// module is None or includes the loaded module. Press-and-release actions are recorded for
        /// release handling.
        /// </summary>
        private void HandleControlsAvailable(ControlActionsPackage info)
        {
            if (info == null)
            {
                return;
            }

            var resources = SimpleIoc.Default.GetInstance<PendantLocalizationManager>().CurrentDictionary;
            this.pressAndReleaseActions.Clear();
            this.controls.ActionsAvailable.Clear();
            this.controls.ActionsAvailable.Add(new ControlActionData(resources["str_NotSelected"] as string, resources["str_NotSelected_TT"] as string));
            this.controls.ActionsAvailable[0].ID = new CompositeID();
            foreach (var actionData in info.Data)
            {
                if (actionData.ModuleRequired == ModuleType.None || actionData.ModuleRequired.HasFlag(this.pendantState.LoadedModule))
                {
                    this.controls.ActionsAvailable.Add(actionData);
                    if (actionData.ActionType == ShortcutActionType.PressAndRelease)
                    {
                        this.pressAndReleaseActions.Add(actionData.ID);
                    }

                }
            }

            if (this.subscriptionRequested == false)
            {
                this.RequestSubscription(PluginConstants.SubscribedHostControls.ToArray());
                this.subscriptionRequested = true;
            }

            this.OnCoreEventFired(new CoreEventContext(CoreEventType.AvailableControlsUpdated));
        }

        private void RequestSubscription(CompositeID[] controls)
        {
            this.pluginEntryPoint.SubscribeToControlsChanges(controls);
        }

        private void HandleHostVisualState(VisualStatePackage info)
        {
            if (info == null)
            {
                return;
            }
            // The visual state is updated before UpdateControlsData, which reads the loaded module
            // to choose the profile.
            this.visualState.UpdateVisualState(info.Data);
            this.UpdateControlsData();
            // ORs every parameter key into one flag value. A package with parameters A and B is
            // published as A | B, so listeners can test for the parts they handle; an empty
            // package gives None.
            var aggregateParam = info.Data.Aggregate(HostParameter.None, (current, param) => current | param.ParameterKey);

            this.OnCoreEventFired(new CoreEventContext(CoreEventType.VisualStateUpdated, aggregateParam));
        }

        private void HandleControlsState(ControlStatePackage info)
        {
            if (info == null)
            {
                return;
            }
            // Runs on a new task. The host control values are stored first, then the device
            // manager is told, then the core listeners, in that order.
            HelperMethods.StartNewTask(() =>
            {
                this.controls.UpdateSubscribedControls(info);
                this.pendantManager?.HandleControlsUpdate(info);
                this.OnCoreEventFired(new CoreEventContext(CoreEventType.SubscribedControlsUpdated, info));
            });
        }

        private void SaveAllSettings()
        {
            this.config.SaveConfig(this.controls.PendantSettings);
        }

        /// <summary>
        /// Publishes the device list on the calling thread. Then, on the dispatcher, it either
        /// creates the window or activates the existing one. The new window becomes
        /// Application.Current.MainWindow, and the else branch relies on that.
        /// </summary>
        public void RequestMainWindow()
        {
            if (this.pendantManager != null && this.pendantManager.SupportedDevices != null)
            {
                this.OnCoreEventFired(new CoreEventContext(CoreEventType.SupportedDevices, this.pendantManager.SupportedDevices));
            }
            HelperMethods.RunInDispatcherThread(() =>
            {
                if (this.mainViewShown == false)
                {
                    this.mainViewShown = true;
                    var viewModel = SimpleIoc.Default.GetInstance<PendantMainViewModel>();
                    // Removing the handler before adding it leaves exactly one subscription when
                    // the window is opened again. Removing a handler that is not attached has no
                    // effect.
                    this.localization.LanguageChanged -= viewModel.LanguageChangedEventHandler;
                    this.localization.LanguageChanged += viewModel.LanguageChangedEventHandler;
                    var pendantWindow = new PendantMainWindow();
                    pendantWindow.DataContext = viewModel;
                    Application.Current.MainWindow = pendantWindow;
                    pendantWindow.Closing += MainWindowClosing;
                    pendantWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    pendantWindow.Show();
                    this.visualState.UpdateWindowVisualState(pendantWindow);
                    pendantWindow.Activate();
                }
                else
                {
                    Application.Current.MainWindow.Activate();
                }
            });
        }

        /// <summary>
        /// Settings are saved before the mappings are rebuilt from them.
        /// </summary>
        private void ApplySettings()
        {
            this.SaveAllSettings();
            this.UpdateControlsData();
        }


        /// <summary>
        /// Chooses the active profile. The first choice is the last used profile recorded for the
        /// loaded module's general module, accepted only if its device type matches the last known
        /// device. Failing that, it uses the view model's selected profile, but only if the view
        /// model already exists and the profile is generic or matches that device type. The chosen
        /// profile is loaded into the mappings and then handed to the device manager.
        /// </summary>
        private void UpdateControlsData()
        {
            int id;
            IPendantProfile activeProfile = null;
            var moduleType = PendantHelpers.GetGeneralModules(this.visualState.LoadedModule);


            var lastSelectedDevice = controls.PendantSettings.System.LastKnownDevice.Type;
            if (controls.PendantSettings.System.LastUsedProfiles.TryGetValue(moduleType, out id))
            {
                activeProfile = controls.PendantSettings.Input.Profiles.FirstOrDefault(p => p.Id.Equals(id) && p.DeviceType.Equals(lastSelectedDevice));
            }

            if (activeProfile is null)
            {
                // ContainsCreated avoids creating the view model here just to read its selection.
                if (SimpleIoc.Default.ContainsCreated<PendantMainViewModel>())
                {
                    var vm = SimpleIoc.Default.GetInstance<PendantMainViewModel>();
                    if (vm.SelectedProfile is GenericProfile)
                    {
                        activeProfile = vm.SelectedProfile;
                    }
                    else if (vm.SelectedProfile.DeviceType.Equals(lastSelectedDevice))
                    {
                        activeProfile = vm.SelectedProfile;
                    }
                }
            }

            if (activeProfile == null)
            {
                //The vm has not Loaded yet (First check)
                return;
            }
            // HandleControllerState holds the lock while it waits for the UI thread: only the other threads take it here
            if (HelperMethods.UIDispatcher?.CheckAccess() == true)
            {
                this.UpdateCurrentProfileData(activeProfile);
            }
            else
            {
                lock (this.shortcutLock)
                {
                    this.UpdateCurrentProfileData(activeProfile);
                }
            }
            // The manager receives the same profile together with the last known interface path.
            this.pendantManager.UpdateCurrentDeviceController(controls.PendantSettings.System.LastKnownDevice.InterfacePath, activeProfile);
        }

        /// <summary>
        /// Detaches itself and clears the flag, so the next RequestMainWindow call builds a new
        /// window.
        /// </summary>
        private void MainWindowClosing(object sender, CancelEventArgs e)
        {
            (sender as PendantMainWindow).Closing -= MainWindowClosing;
            this.mainViewShown = false;
        }

        /// <summary>
        /// Disposes and clears the device manager before telling the entry point that deactivation
        /// is done. After that, calls that check pendantManager for null do nothing.
        /// </summary>
        public void Shutdown()
        {
            if (pendantManager != null)
            {
                pendantManager.Dispose();
                pendantManager = null;
            }
            this.pluginEntryPoint.DeactivationComplete();
        }

        #endregion
    }
}
