/*
 * Holds the client window's UI state for WPF bindings. This covers busy and availability flags,
 * DPI scale and minimum window size, window proportion and font size, tab header placement, and
 * the client's and server's module types. A change notification is raised for each value and for
 * the values derived from it. Values read from server controls are refreshed by OnControlsUpdated,
 * which finds each updated control ID in a dependency map and raises the property names listed for
 * it. Busy flags combine into SettingsAreBusy: a true write notifies at once, while a false write
 * arms a one-second DispatcherTimer whose single tick raises the notification and discards the
 * timer, and closing settings or the tool table cancels that timer. UpdateWindowVisualState reads
 * DPI once, then on every call recomputes the width-to-height ratio, the wide-window flag and the
 * shared font size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using Microsoft.Win32;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using Action = System.Action;
using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ClientVisualState : ViewModelBase, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Returned by ControlsUpdatedEventHandler so a publisher can attach this view model to
        /// controls-update notifications; being readonly, it can only be assigned during
        /// construction.
        /// </summary>
        private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;
        private readonly SharedVisualState _sharedVisualState;
        private readonly AccessControlViewModel _accessControl;
        /// <summary>
        /// Maps control IDs to the property names whose change is raised when those IDs appear in a
        /// controls update. OnControlsUpdated reads this field directly, so it must be non-null
        /// before the first update arrives.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _dependancyMap;
        private readonly PmControls _pmControls;
        private readonly LocalizationManager _localizationManager;
        /// <summary>
        /// Created by StartReportingTimerImplementation and set back to null after its first tick,
        /// or when settings or the tool table close; while it is null no delayed SettingsAreBusy
        /// notification is pending.
        /// </summary>
        private DispatcherTimer _clientReportingTimer;
        /// <summary>
        /// Set once UpdateDpiScale has read a window's scale, so later UpdateWindowVisualState
        /// calls skip reading DPI again; a null window leaves it false and the next call retries.
        /// </summary>
        private bool _dpiScaleInitialized;
        private bool _isDetectingDevice;
        private bool _isThcDeviceNetworkSettingsOpened;
        private bool _isDetectingServer;
        private bool _settingsAreOpen;
        private bool _toolTableAreOpen;
        /// <summary>
        /// Backing fields for the flags below. Each of their setters returns early when the value
        /// is unchanged, so a repeated write produces no notification and no log line.
        /// </summary>
        private bool _receiving3DModel;
        private bool _receivingGCode;
        private bool _sendingGCode;
        private bool _isUpdatingConfig;
        private bool _serverAvailable;
        private bool _fileProcessing;
        private bool _gCodeRunning;
        private bool _dataGridUpdating;
        private bool _controlInput;
        private bool _deviceIsActive;
        /// <summary>
        /// Scale factors applied to size constants: MinWindowWidth uses X, while MinWindowHeight
        /// and the breakpoints in GetFontSize use Y.
        /// </summary>
        private double _dpiScaleX;
        private double _dpiScaleY;
        private double _gCodeListFontSize;
        private FileOpeningStage _fileLoadingStage;
        private bool _pluginsAvailable;
        private bool _pluginsStateChanging;
        /// <summary>
        /// Module the client has loaded; MinWindowWidth tests it against _adaptedModules, and
        /// ExpandedControls uses it as the key into the per-module settings.
        /// </summary>
        private ModuleType _loadedModule;
        private bool _childWindowOpened;
        private bool _visualDisabled;
        private UserControlVisibility _expandedControls;
        /// <summary>
        /// Flag set of module types that get the wider minimum window width; readonly, so fixed
        /// once constructed.
        /// </summary>
        private readonly ModuleType _adaptedModules;
        /// <summary>
        /// Last width-to-height ratio that was acted on; it stays 0 until UpdateWindowVisualState
        /// accepts a first measurement.
        /// </summary>
        private double _windowProportion;
        private bool _isWideWindow;
        private bool _isEditingGesture;
        private bool _isDemoMode;

        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get { return _controlsUpdatedEventHandler; }
        }

        /// <summary>
        /// Always returns false, and no notification is ever raised for it, so bound views never
        /// see it change.
        /// </summary>
        public bool ThemeSetupMenuEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// Read straight from the client settings on every access; nothing here raises a change for
        /// it.
        /// </summary>
        public string CurrentTheme
        {
            get { return _pmControls.ClientSettings.Visual.CurrentTheme; }
        }

        /// <summary>
        /// VisualIsAvailable is re-raised with this property because its getter depends on this
        /// flag.
        /// </summary>
        public bool VisualDisabled
        {
            get { return _visualDisabled; }
            set
            {
                if (_visualDisabled == value)
                    return;

                _visualDisabled = value;
                RaisePropertyChanged(@"VisualDisabled");
                RaisePropertyChanged(@"VisualIsAvailable");
            }
        }

        /// <summary>
        /// True only while the server is reachable and visuals are not disabled; its notification
        /// comes from the ServerAvailable and VisualDisabled setters.
        /// </summary>
        public bool VisualIsAvailable
        {
            get { return ServerAvailable && !VisualDisabled; }
        }

        /// <summary>
        /// Converts between the two-letter form used by bindings and the culture held in the shared
        /// state; the setter raises no notification of its own.
        /// </summary>
        public string CurrentCulture
        {
            get { return HelperMethods.CultureToTwoLetterString(_sharedVisualState.CurrentCulture); }
            set { _sharedVisualState.CurrentCulture = HelperMethods.GetGenericCulture(value); }
        }

        /// <summary>
        /// Besides its own setter, FileLoadingStage is also re-raised by the FileProcessing setter
        /// and by control updates for the file loading control.
        /// </summary>
        public FileOpeningStage FileLoadingStage
        {
            get { return _fileLoadingStage; }
            set
            {
                if (_fileLoadingStage == value)
                    return;

                _fileLoadingStage = value;
                RaisePropertyChanged(@"FileLoadingStage");
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises a notification even when the value is
        /// unchanged.
        /// </summary>
        public double GCodeListFontSize
        {
            get { return _gCodeListFontSize; }
            private set
            {
                _gCodeListFontSize = value;
                RaisePropertyChanged(@"GCodeListFontSize");
            }
        }

        /// <summary>
        /// Stored in the shared state and written there by UpdateWindowVisualState; this getter
        /// only reads it.
        /// </summary>
        public double FontSize
        {
            get { return _sharedVisualState.FontSize; }
        }

        public double DpiScaleX
        {
            get { return _dpiScaleX; }
            set
            {
                // A new value is taken only if it differs by more than the shared tolerance, which
                // ignores tiny floating-point jitter. For example, going from 1.0 to 1.25 stores
                // the value and raises both DpiScaleX and MinWindowWidth, because the width is
                // scaled by this factor.
                if (!(Math.Abs(_dpiScaleX - value) > SharedConstants.DoubleValueDifference))
                    return;

                _dpiScaleX = value;
                RaisePropertyChanged(@"DpiScaleX");
                RaisePropertyChanged(@"MinWindowWidth");
            }
        }

        public double DpiScaleY
        {
            get { return _dpiScaleY; }
            set
            {
                // Same tolerance rule as DpiScaleX; MinWindowHeight is re-raised because it scales
                // with this factor.
                if (!(Math.Abs(_dpiScaleY - value) > SharedConstants.DoubleValueDifference))
                    return;

                _dpiScaleY = value;
                RaisePropertyChanged(@"DpiScaleY");
                RaisePropertyChanged(@"MinWindowHeight");
            }
        }

        /// <summary>
        /// The shared constant times the vertical scale, so a scale of 1.5 yields 1.5 times the
        /// constant. The setter discards its value and only raises a notification, which forces
        /// bindings to re-read.
        /// </summary>
        public double MinWindowHeight
        {
            get { return SharedConstants.MinWindowHeight * DpiScaleY; }
            set { RaisePropertyChanged(@"MinWindowHeight"); }
        }

        public double MinWindowWidth
        {
            get
            {
                // HasFlag is true when every bit of LoadedModule is also set in _adaptedModules,
                // and also when LoadedModule has no bits set. The adapted or regular constant is
                // then multiplied by the horizontal scale.
                return DpiScaleX * (_adaptedModules.HasFlag(LoadedModule)
                    ? SharedConstants.MinWindowWidthForAdaptedModules
                    : SharedConstants.MinWindowWidth);
            }
            set { RaisePropertyChanged(@"MinWindowWidth"); }
        }

        /// <summary>
        /// Only raises its own notification; unlike ReceivingGCode, it does not feed
        /// SettingsAreBusy or the flag log.
        /// </summary>
        public bool SendingGCode
        {
            get { return _sendingGCode; }
            set
            {
                if (_sendingGCode == value)
                    return;

                _sendingGCode = value;
                RaisePropertyChanged(@"SendingGCode");
            }
        }

        public bool ReceivingGCode
        {
            get { return _receivingGCode; }
            set
            {
                if (_receivingGCode == value)
                    return;

                _receivingGCode = value;
                RaisePropertyChanged(@"ReceivingGCode");
                // While settings are open, the new value is pushed into SettingsAreBusy: true
                // notifies at once, and false arms the delayed notification. The flag combination
                // is then logged.
                if (SettingsAreOpen)
                    SettingsAreBusy = value;
                FillReportMessage();
            }
        }

        public bool Receiving3DModel
        {
            get { return _receiving3DModel; }
            set
            {
                if (_receiving3DModel == value)
                    return;

                _receiving3DModel = value;
                RaisePropertyChanged(@"Receiving3DModel");
                if (SettingsAreOpen)
                    SettingsAreBusy = value;
                FillReportMessage();
            }
        }

        /// <summary>
        /// The getter ORs seven busy flags, while the value written to the setter is never stored.
        /// It only decides how the change is announced.
        /// </summary>
        public bool SettingsAreBusy
        {
            get
            {
                return IsDetectingServer
                       || IsDetectingDevice
                       || IsThcDeviceNetworkSettingsOpened
                       || Receiving3DModel
                       || ReceivingGCode
                       || IsUpdatingConfig
                       || DataGridUpdating;
            }
            set
            {
                // A true write notifies immediately so the busy state appears without delay.
                if (value)
                {
                    RaisePropertyChanged(@"SettingsAreBusy");
                    return;
                }

                // A false write defers the notification: the timer is created if needed and
                // restarted, so repeated false writes within a second push it back. For example,
                // writes at 0 s and 0.5 s produce one notification near 1.5 s.
                UtilityMethods.RunInDispatcherThread(StartReportingTimerImplementation, null);
            }
        }

        public bool SettingsAreOpen
        {
            get { return _settingsAreOpen; }
            set
            {
                // This check runs before the same-value check, so closing settings while the grid
                // is still updating is logged and the grid flag cleared even if settings were
                // already closed.
                if (!value && DataGridUpdating)
                {
                    PMExceptionHandler.LogMessage(
                        @"Settings were closed while the data grid was still updating.",
                        PMExceptionHandler.Level.Error,
                        @"ClientVisualState");
                    DataGridUpdating = false;
                }

                if (_settingsAreOpen == value)
                    return;

                _settingsAreOpen = value;
                FillReportMessage();
                // When closing, any pending delayed SettingsAreBusy notification is cancelled and
                // the timer discarded. This runs through the dispatcher, where the timer is
                // created and ticks; opening leaves the timer alone.
                UtilityMethods.RunInDispatcherThread(() =>
                {
                    if (value || _clientReportingTimer == null)
                        return;

                    _clientReportingTimer.Stop();
                    _clientReportingTimer.Tick -= OnReportCalled;
                    _clientReportingTimer = null;
                }, null);
                RaisePropertyChanged(@"SettingsAreOpen");
            }
        }

        public bool ToolTableAreOpen
        {
            get { return _toolTableAreOpen; }
            set
            {
                if (_toolTableAreOpen == value)
                    return;

                _toolTableAreOpen = value;
                FillReportMessage();
                // Same timer teardown as SettingsAreOpen on close; this setter does not touch
                // DataGridUpdating.
                UtilityMethods.RunInDispatcherThread(() =>
                {
                    if (value || _clientReportingTimer == null)
                        return;

                    _clientReportingTimer.Stop();
                    _clientReportingTimer.Tick -= OnReportCalled;
                    _clientReportingTimer = null;
                }, null);
                RaisePropertyChanged(@"ToolTableAreOpen");
            }
        }

        public bool IsDetectingServer
        {
            get { return _isDetectingServer; }
            set
            {
                if (_isDetectingServer == value)
                    return;

                _isDetectingServer = value;
                RaisePropertyChanged(@"IsDetectingServer");
                // The own notification is raised on every change, but the SettingsAreBusy push and
                // the flag log happen only while settings are open.
                if (!SettingsAreOpen)
                    return;

                SettingsAreBusy = value;
                FillReportMessage();
            }
        }

        public bool IsDetectingDevice
        {
            get { return _isDetectingDevice; }
            set
            {
                if (_isDetectingDevice == value)
                    return;

                _isDetectingDevice = value;
                RaisePropertyChanged(@"IsDetectingDevice");
                // Every change is logged at Info level as "IsDetectingDevice = True" or "= False",
                // whether or not settings are open.
                PMExceptionHandler.LogMessage(
                    string.Format(@"{0} = {1}", @"IsDetectingDevice", value),
                    PMExceptionHandler.Level.Info,
                    "");
                if (!SettingsAreOpen)
                    return;

                SettingsAreBusy = value;
                FillReportMessage();
            }
        }

        public bool IsThcDeviceNetworkSettingsOpened
        {
            get { return _isThcDeviceNetworkSettingsOpened; }
            set
            {
                if (_isThcDeviceNetworkSettingsOpened == value)
                    return;

                _isThcDeviceNetworkSettingsOpened = value;
                RaisePropertyChanged(@"IsThcDeviceNetworkSettingsOpened");
                if (!SettingsAreOpen)
                    return;

                SettingsAreBusy = value;
                FillReportMessage();
            }
        }

        public bool IsUpdatingConfig
        {
            get { return _isUpdatingConfig; }
            set
            {
                // The same-value check reads the field on the calling thread, while the write, its
                // notification and the SettingsAreBusy push are handed to RunInDispatcherThread.
                // FillReportMessage is called after that request, outside it.
                if (_isUpdatingConfig == value)
                    return;

                UtilityMethods.RunInDispatcherThread(() =>
                {
                    _isUpdatingConfig = value;
                    RaisePropertyChanged(@"IsUpdatingConfig");
                    if (SettingsAreOpen)
                        SettingsAreBusy = value;
                }, null);
                FillReportMessage();
            }
        }

        public bool IsMainWindowShaded
        {
            // Shaded when the server is unreachable, unless the settings window is open.
            get { return !ServerAvailable && !SettingsAreOpen; }
        }

        public bool ControlInput
        {
            get { return _controlInput; }
            set
            {
                if (_controlInput == value)
                    return;

                _controlInput = value;
                RaisePropertyChanged(@"ControlInput");
                // HotKeysAvailable depends on this flag, so it is re-raised too.
                RaisePropertyChanged(@"HotKeysAvailable");
            }
        }

        public bool ServerAvailable
        {
            get { return _serverAvailable; }
            set
            {
                if (_serverAvailable == value)
                    return;

                // Re-raises every derived property whose getter reads ServerAvailable and whose
                // name appears here: ServerIsBusy, DeviceChangeForbidden, HotKeysAvailable and
                // VisualIsAvailable. The flags are logged afterwards.
                _serverAvailable = value;
                RaisePropertyChanged(@"ServerAvailable");
                RaisePropertyChanged(@"ServerIsBusy");
                RaisePropertyChanged(@"DeviceChangeForbidden");
                RaisePropertyChanged(@"HotKeysAvailable");
                RaisePropertyChanged(@"VisualIsAvailable");
                FillReportMessage();
            }
        }

        public bool FileProcessing
        {
            get
            {
                // The getter ignores _fileProcessing and reads two control values, where any
                // positive value counts as active. For example, loading 0 and processing 1 gives
                // true. The setter's field only serves change detection for its notifications.
                return _pmControls.GetValue(PMID.LEDFileLoadingID) > 0d
                       || _pmControls.GetValue(PMID.LEDFileProcessingID) > 0d;
            }
            set
            {
                if (_fileProcessing == value)
                    return;

                _fileProcessing = value;
                RaisePropertyChanged(@"FileLoadingStage");
                RaisePropertyChanged(@"FileProcessing");
                RaisePropertyChanged(@"ServerIsBusy");
                FillReportMessage();
            }
        }

        public bool GCodeRunning
        {
            // Convert.ToBoolean treats any non-zero double as true, including negative values.
            get { return Convert.ToBoolean(_pmControls.GetValue(PMID.LEDGCodeRunningID)); }
            set
            {
                if (_gCodeRunning == value)
                    return;

                _gCodeRunning = value;
                RaisePropertyChanged(@"GCodeRunning");
                RaisePropertyChanged(@"FileProcessing");
                RaisePropertyChanged(@"ServerIsBusy");
            }
        }

        public bool MdiRunning
        {
            get { return _pmControls.IsActive(PMID.LEDMDIRunningID); }
        }

        public bool ServerIsBusy
        {
            get
            {
                // Reading this property pushes the result to MainCore on every call, so each
                // binding refresh also re-syncs the executing state there.
                var serverIsBusy = GCodeRunning || FileProcessing || MdiRunning;
                MainCore.Instance.SetGCodeExecuting(serverIsBusy);
                return serverIsBusy;
            }
        }

        public bool HotKeysAvailable
        {
            get { return ServerAvailable && !ControlInput; }
        }

        public bool MenuItemEnabled
        {
            // Writing any value raises a ServerIsBusy notification; the written value is
            // discarded.
            get { return !ServerIsBusy && ServerAvailable && !_accessControl.ClientReadonly; }
            set { RaisePropertyChanged(@"ServerIsBusy"); }
        }

        public bool DeviceChangeForbidden
        {
            get { return ServerAvailable && DeviceIsActive; }
        }

        public bool DeviceIsActive
        {
            get { return _deviceIsActive; }
            set
            {
                if (_deviceIsActive == value)
                    return;

                _deviceIsActive = value;
                RaisePropertyChanged(@"DeviceChangeForbidden");
                RaisePropertyChanged(@"DeviceIsActive");
            }
        }

        public bool DataGridUpdating
        {
            get { return _dataGridUpdating; }
            set
            {
                if (_dataGridUpdating == value)
                    return;

                _dataGridUpdating = value;
                RaisePropertyChanged(@"DataGridUpdating");
                // The change reaches SettingsAreBusy when either the settings or the tool table is
                // open, so a false write arms the delayed notification.
                if (SettingsAreOpen || ToolTableAreOpen)
                    SettingsAreBusy = value;
            }
        }

        public bool ServerIsLocal
        {
            get
            {
                // The configured address is compared as a string with the default server IP's text
                // form, so an equivalent address written differently does not match, and a null
                // address would throw.
                return _pmControls.ClientSettings.Network.SrvAddress.Equals(PMConstants.DefaultServerIP.ToString());
            }
        }

        public bool ConnectedToLocalServer
        {
            get { return ServerAvailable && ServerIsLocal; }
        }

        /// <summary>
        /// Plain stored flags: no change notification is raised for either property.
        /// </summary>
        public bool IsEditingGesture
        {
            get { return _isEditingGesture; }
            set { _isEditingGesture = value; }
        }

        public bool IsDemoMode
        {
            get { return _isDemoMode; }
            set { _isDemoMode = value; }
        }

        public TabStripPlacement TabStripPositionSet
        {
            get { return _pmControls.ClientSettings.Visual.TabPosition; }
            // The setter ignores its value and raises TabControlHeadersPosition, so headers
            // re-dock after the tab position setting changes.
            set { RaisePropertyChanged(@"TabControlHeadersPosition"); }
        }

        public Dock TabControlHeadersPosition
        {
            // Derived from the setting and the window shape; the empty setter lets two-way
            // bindings write without effect.
            get { return TabStripPlacementToDock(TabStripPositionSet); }
            set { }
        }

        public bool IsWideWindow
        {
            get { return _isWideWindow; }
            set
            {
                if (_isWideWindow == value)
                    return;

                _isWideWindow = value;
                RaisePropertyChanged(@"IsWideWindow");
                // With Auto placement the header dock depends on this flag, so
                // TabControlHeadersPosition is re-raised.
                RaisePropertyChanged(@"TabControlHeadersPosition");
            }
        }

        public DeviceConnectionState DeviceConnectionLed
        {
            // The control value is truncated to int before the enum cast, so 2.7 becomes 2; the
            // cast does not check that the number is a defined state.
            get { return (DeviceConnectionState)(int)_pmControls.GetValue(PMID.DevConnStateID); }
        }

        public DeviceConnectionState DeviceThcConnectionLed
        {
            get { return (DeviceConnectionState)(int)_pmControls.GetValue(PMID.DevTHCConnStateID); }
        }

        public bool PluginsAvailable
        {
            get { return _pluginsAvailable; }
            set
            {
                if (_pluginsAvailable == value)
                    return;

                _pluginsAvailable = value;
                RaisePropertyChanged(@"PluginsAvailable");
            }
        }

        public bool PluginsStateChanging
        {
            get { return _pluginsStateChanging; }
            set
            {
                if (_pluginsStateChanging == value)
                    return;

                _pluginsStateChanging = value;
                RaisePropertyChanged(@"PluginsStateChanging");
            }
        }

        public ModuleType LoadedModuleGeneric
        {
            // Collapses the loaded module to its generic family through LoadedModuleFilter, so
            // Waterjet reads as Abrasive.
            get { return LoadedModuleFilter(_loadedModule); }
        }

        public ModuleType LoadedModule
        {
            get { return _loadedModule; }
            set
            {
                // No same-value check: every write raises LoadedModule and copies the value into
                // the shared state.
                _loadedModule = value;
                RaisePropertyChanged(@"LoadedModule");
                _sharedVisualState.LoadedModule = value;
            }
        }

        public bool ChildWindowOpened
        {
            get { return _childWindowOpened; }
            set
            {
                if (_childWindowOpened == value)
                    return;

                _childWindowOpened = value;
                RaisePropertyChanged(@"ChildWindowOpened");
            }
        }

        public UserControlVisibility ExpandedControls
        {
            get { return _expandedControls; }
            set
            {
                if (_expandedControls == value)
                    return;

                _expandedControls = value;
                // The new value is also stored in the settings entry for the current LoadedModule,
                // so each module keeps its own expanded parts.
                _pmControls.ClientSettings.Modules.Entities[LoadedModule].ExpandedParts = _expandedControls;
                RaisePropertyChanged(@"ExpandedControls");
            }
        }

        public bool ShowProEditionFeatures
        {
            get { return _pmControls.ClientSettings.Visual.ShowProFeatures; }
            // Like TabStripPositionSet, writing only raises a notification; the value comes from
            // settings.
            set { RaisePropertyChanged(@"ShowProEditionFeatures"); }
        }

        public ModuleType ActualServerModuleType
        {
            // The control value is truncated to a byte before becoming a module type.
            get { return (ModuleType)(byte)_pmControls.GetValue(PMID.CurrentModuleTypeID); }
        }

        public bool ClientAndServerModeIsMatch
        {
            // Compares the filtered client module with the raw server value; a client in Waterjet
            // becomes Abrasive and matches a server reporting Abrasive. The empty setter absorbs
            // binding writes.
            get { return LoadedModuleGeneric.Equals(ActualServerModuleType); }
            set { }
        }

        public string ServerInAnotherModeMessage
        {
            get
            {
                var dictionary = _localizationManager.CurrentDictionary;
                string moduleName = null;
                // Abrasive and Waterjet share one localized name. Any other server type leaves
                // moduleName null, and the unknown-module text is used in its place.
                switch (ActualServerModuleType)
                {
                    case ModuleType.Laser:
                        moduleName = (string)dictionary[@"ModuleNameLaser"];
                        break;
                    case ModuleType.Abrasive:
                    case ModuleType.Waterjet:
                        moduleName = (string)dictionary[@"ModuleNameAbrasive"];
                        break;
                    case ModuleType.Plasma:
                        moduleName = (string)dictionary[@"ModuleNamePlasma"];
                        break;
                }

                return string.Format(
                    (string)dictionary[@"ServerInAnotherModeMessageFormat"],
                    moduleName ?? dictionary[@"ModuleNameUnknown"]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserSettingsLoaded(object sender, SettingsUpdatedEventArgs e)
        {
            // After user settings load, LoadedModule is re-raised so bindings re-read it.
            RaisePropertyChanged(@"LoadedModule");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ModuleType LoadedModuleFilter(ModuleType inputType)
        {
            // HasFlag is true when every bit of inputType lies inside the tested set, so Abrasive,
            // Waterjet, their combination and a value with no bits all map to Abrasive. A
            // combination spanning several families matches none of the tests and is returned
            // unchanged.
            if ((ModuleType.Abrasive | ModuleType.Waterjet).HasFlag(inputType))
            {
                return ModuleType.Abrasive;
            }

            if (ModuleType.Plasma.HasFlag(inputType))
            {
                return ModuleType.Plasma;
            }

            if (ModuleType.Laser.HasFlag(inputType))
            {
                return ModuleType.Laser;
            }

            return inputType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Relays another object's change under the same name; null arguments and empty names
            // are ignored rather than forwarded as an all-properties change.
            var proptName = args == null ? null : args.PropertyName;
            if (string.IsNullOrEmpty(proptName))
            {
                return;
            }

            RaisePropertyChanged(proptName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<CompositeID, string[]> DependancyMap()
        {
            // If the field is set it is returned as is; otherwise a new dictionary is built on
            // every call, since the readonly field cannot be assigned here.
            if (_dependancyMap != null)
                return _dependancyMap;

            // Each control ID lists every property whose getter reads that control, plus values
            // derived from those properties, such as ServerIsBusy.
            return new Dictionary<CompositeID, string[]>
            {
                {
                    PMID.LEDFileLoadingID,
                    new[]
                    {
                        @"FileLoadingStage",
                        @"FileProcessing",
                        @"ServerIsBusy"
                    }
                },
                {
                    PMID.LEDGCodeRunningID,
                    new[]
                    {
                        @"GCodeRunning",
                        @"FileProcessing",
                        @"ServerIsBusy"
                    }
                },
                {PMID.DevConnStateID, new[] {@"DeviceConnectionLed"}},
                {PMID.DevTHCConnStateID, new[] {@"DeviceThcConnectionLed"}},
                {
                    PMID.LEDMDIRunningID,
                    new[]
                    {
                        @"MdiRunning",
                        @"FileProcessing",
                        @"ServerIsBusy"
                    }
                },
                {
                    PMID.CurrentModuleTypeID,
                    new[]
                    {
                        @"ActualServerModuleType",
                        @"LoadedModuleGeneric",
                        @"LoadedModule"
                    }
                }
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> controls)
        {
            // Each map key is tested against the update's hash set, and every listed name is
            // raised. A name listed under two updated IDs is raised twice; an update containing
            // both the G-code and MDI running IDs raises FileProcessing and ServerIsBusy twice
            // each.
            foreach (var key in _dependancyMap.Keys)
            {
                if (!controls.Data.Contains(key))
                    continue;

                for (var i = 0; i < _dependancyMap[key].Length; i++)
                {
                    RaisePropertyChanged(_dependancyMap[key][i]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dock TabStripPlacementToDock(TabStripPlacement source)
        {
            // Fixed placements map one to one. Auto docks headers left in a wide window and on top
            // otherwise, and any other value throws.
            switch (source)
            {
                case TabStripPlacement.Left: return Dock.Left;
                case TabStripPlacement.Top: return Dock.Top;
                case TabStripPlacement.Right: return Dock.Right;
                case TabStripPlacement.Bottom: return Dock.Bottom;
                case TabStripPlacement.Auto:
                    return IsWideWindow ? Dock.Left : Dock.Top;
                default: throw new ArgumentOutOfRangeException(@"source", source, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillReportMessage()
        {
            // Builds one Info log line holding the seven flags that make up SettingsAreBusy, in
            // the getter's order, each written as True or False. The same fixed prefix is used
            // whatever the flags are.
            var reportMessage = new StringBuilder();
            reportMessage.Append(@"Failed to lock operation. (Flags: ");
            reportMessage.Append(@"DLS:" + IsDetectingServer);
            reportMessage.Append(@" DLD:" + IsDetectingDevice);
            reportMessage.Append(@" DLTHS:" + IsThcDeviceNetworkSettingsOpened);
            reportMessage.Append(@" M3D:" + Receiving3DModel);
            reportMessage.Append(@" GLR:" + ReceivingGCode);
            reportMessage.Append(@" DLUC:" + IsUpdatingConfig);
            reportMessage.Append(@" DLDG:" + DataGridUpdating);
            PMExceptionHandler.LogMessage(reportMessage.ToString(), PMExceptionHandler.Level.Info, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDpiScale(Window window)
        {
            if (window == null)
                return;

            // The scale object is cast straight to ScaleTransform before its two factors are
            // copied into the DPI properties.
            var dpiInfo = (ScaleTransform)HelperMethods.GetDPIScale(window);
            DpiScaleX = dpiInfo.ScaleX;
            DpiScaleY = dpiInfo.ScaleY;
            _dpiScaleInitialized = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateWindowVisualState(Window window)
        {
            if (!_dpiScaleInitialized)
                UpdateDpiScale(window);

            // The ratio is taken from the client area. A zero height gives infinity, which counts
            // as a change and sets the wide flag, or NaN for a 0 by 0 area, which fails the
            // comparison and changes nothing.
            var windowInfo = ExtensionMethods.GetWindowInfo(window);
            double width = windowInfo.rcClient.Width;
            double height = windowInfo.rcClient.Height;
            var proportion = width / height;

            // Layout is refreshed only when the ratio moves past the threshold. For example, a
            // 1600 by 900 client area gives about 1.78, which is then compared with the
            // wide-screen boundary.
            if (Math.Abs(_windowProportion - proportion) > PMConstants.ProportionsValueDifference)
            {
                _windowProportion = proportion;
                IsWideWindow = _windowProportion > PMConstants.WideScreenBoundaryProportion;
                window.UpdateLayout();
            }

            // The client width is what GetFontSize compares against its breakpoints, and the
            // result goes to the shared state, which FontSize reads.
            _sharedVisualState.FontSize = GetFontSize(width);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetFontSize(double height)
        {
            // Starts from the maximum size and takes the first media query, in enumeration order,
            // whose key scaled by DpiScaleY is at least the given value; if none matches, the
            // maximum stays. With a key of 800 and a scale of 1.25, a value of 900 is compared
            // with 1000 and matches.
            var fontSize = SharedConstants.MaxFontSize;
            foreach (var pair in SharedConstants.MediaQueries)
            {
                if (!(height <= pair.Key * DpiScaleY))
                    continue;

                fontSize = pair.Value;
                break;
            }

            return fontSize;
        }

        /// <summary>
        /// Lists every HostParameter value, drops None, keeps the values whose bits are all in the
        /// request, and pairs each with the text of the property of the same name; a request
        /// combining two flags yields two parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VisualStateParameter[] GetVisualStateParameters(HostParameter requestedParams) =>
            HelperMethods.GetAllValuesOfEnum<HostParameter>()
                .Where(flag => flag != HostParameter.None)
                .Where(flag => requestedParams.HasFlag(flag))
                .Select(flag => new VisualStateParameter(flag, VisualStateParameterValue(flag)))
                .ToArray();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string VisualStateParameterValue(HostParameter flag)
        {
            var parameterValue = string.Empty;

            // The property is found by the exact enum name among public instance properties. If
            // none exists the result is an empty string, while a property returning null would
            // throw on ToString.
            var propertyInfo = GetType().GetProperty(flag.ToString());
            if (propertyInfo != null)
            {
                parameterValue = propertyInfo.GetValue(this, null).ToString();
            }

            return parameterValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartReportingTimerImplementation()
        {
            // The timer is built once, disabled, with a 1000 ms interval, and Tick is subscribed
            // only at creation, so the handler is never attached twice.
            if (_clientReportingTimer == null)
            {
                var timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromMilliseconds(1000);

                timer.IsEnabled = false;
                _clientReportingTimer = timer;
                _clientReportingTimer.Tick += OnReportCalled;
            }

            // Stop then Start restarts the full interval, which is why repeated false writes
            // postpone the notification.
            _clientReportingTimer.Stop();
            _clientReportingTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReportCalled(object sender, EventArgs args)
        {
            // The tick handler hands the work to ReportTimerElapsed through RunInDispatcherThread.
            UtilityMethods.RunInDispatcherThread(ReportTimerElapsed, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportTimerElapsed()
        {
            // The timer acts as a one-shot: stop it, raise SettingsAreBusy so bindings re-read the
            // combined flags, then unsubscribe and drop it, so the next false write creates a
            // fresh timer.
            _clientReportingTimer.Stop();
            RaisePropertyChanged(@"SettingsAreBusy");

            _clientReportingTimer.Tick -= OnReportCalled;
            _clientReportingTimer = null;
        }
    }
}
