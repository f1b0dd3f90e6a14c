using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;
using GalaSoft.MvvmLight.Command;
using Timer = System.Threading.Timer;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ConfigurationDataViewModel as the settings window (SettingsViewModel) drives it: the members its pieces
    /// (.2, .3, GUI/.2, ViewModels, XmlConfiguration, View_Models, Desktop, BrilaDex_GUI-1-Source, Tabs) name under
    /// other names, and the settings window's calls no piece holds.
    /// </summary>
    public partial class ConfigurationDataViewModel
    {
        private static readonly Dictionary<int, string> SettingsStrings = new Dictionary<int, string>
        {
            { 25810, StringsDictKeys.IoDeviceNone },
            { 26070, "F" },
            { 26812, "P" },
            { 27696, nameof(AxesInfo) },
            { 27746, "SettingsTabMotors" },
            { 27768, "SettingsTabAxes" },
            { 27788, nameof(GCodeInitStringParams) },
            { 27814, nameof(GCodeInitString) },
            { 27842, nameof(IsChanged) },
            { 27882, "G110" },
            { 27892, "G210" },
            { 27902, "" },
            { 27914, " " },
            { 27920, "G64" },
            { 27930, "G94" },
            { 27940, nameof(GestureInfo.Group) },
            { 27954, nameof(GestureInfo.Name) }
        };

        /// <summary>Keys of the language dictionary the pieces read.</summary>
        private static class StringsDictKeys
        {
            public const string IoDeviceNone = "IoDeviceNone";
            public const string SpindleDiscreteName = "SpindleDiscreteName";
            public const string SpindleAnalogName = "SpindleAnalogName";
        }

        private static class PMSettingsKeys
        {
            public const string STR_DiscreteMode = StringsDictKeys.SpindleDiscreteName;
            public const string STR_AnalogMode = StringsDictKeys.SpindleAnalogName;
            public const string STR_StepDirMode = "SpindleStepDirName";
            public const string STR_PinNotAvailable = "NoPinSelected";
            public const string STR_ControllerModelUnknown = StringsDictKeys.IoDeviceNone;
            public const string STR_NetApiDetectedserversCaption = "ServerDetectionResult";
        }

        private static class PropNames
        {
            public const string AllServers = nameof(ConfigurationDataViewModel.AllServers);
            public const string SelectedServer = nameof(ConfigurationDataViewModel.SelectedServer);
            public const string SpindleModes = "SpindleModes";
        }

        /// <summary>The server's controls the server search reads.</summary>
        private static class ServerProps
        {
            public static CompositeID CurDeviceLicense => PMID.DevLicenseKeyID;
            public static CompositeID LicenseState => PMID.DevLicenseStateID;
            public static CompositeID Version => PMID.SrvVersionID;
            public static CompositeID Name => PMID.SrvNameID;
            public static CompositeID ClientsConnected => PMID.CurSrvClientsConnectedID;
        }

        /// <summary>The controls the device selection sends and reads.</summary>
        private sealed class GlobalVariables
        {
            public static readonly GlobalVariables Instance = new GlobalVariables();
            public CompositeID ServerDriverIndex => PMID.CurDeviceID;
            public CompositeID ServerAddressIndex => PMID.SrvNameID;
            public string GetStringValue(CompositeID id) => PmGlobal.PmControls.GetStringValue(id);
            public bool SetStringValue(CompositeID id, string value) => PmGlobal.PmControls.SetStringValue(id, value);
        }

        /// <summary>Gesture text ("LeftCtrl+LeftShift+F5") turned into the gesture it names.</summary>
        private static class GestureTextParser
        {
            internal static class TextParser
            {
                internal static void ApplyGestureText(GestureInfo gesture, bool changed)
                {
                    var key = Key.None;
                    var modifiers = ModifierKeys.None;
                    foreach (var part in (gesture.GestureToEdit ?? string.Empty).Split(new[] { PMConstantsKeySeparator }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Key parsed;
                        if (!Enum.TryParse(part, out parsed))
                            continue;
                        if (parsed == Key.LeftCtrl || parsed == Key.RightCtrl) modifiers |= ModifierKeys.Control;
                        else if (parsed == Key.LeftAlt || parsed == Key.RightAlt) modifiers |= ModifierKeys.Alt;
                        else if (parsed == Key.LeftShift || parsed == Key.RightShift) modifiers |= ModifierKeys.Shift;
                        else key = parsed;
                    }
                    gesture.Gesture = new AnyKeyGesture(key, modifiers, gesture.Gesture?.Type ?? ShortcutActionType.None);
                    gesture.IsChanged = changed;
                }
            }
        }

        private const string PMConstantsKeySeparator = "+";

        private static string AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(int id) => SettingsStrings[id];

        // services and visual states under the pieces' names
        ClientVisualState AppState => _visualState;
        ClientVisualState PageViewModel => _visualState;
        PmControls ServerSettings => _pmControlsService;
        ResourceDictionary settings => _localizationDictionary;
        KeyboardManager DefaultGestureRepository => _keyboardService;
        EventHandler<EventArgs<ControlAction>> ControlActionEvent => ControlActionDone;
        EventHandler<ServerAddressEventArgs> ServiceDiscoveryEvent => ServerAddressEntered;
        EventHandler<ServerAddressEventArgs> ServerAddressFound => ServerAddressEntered;

        // locks
        object DropDownLock => ApplyingModificationsLockerObject;
        object TaskCancellationToken { get; } = new object();

        // gesture capture (the fields piece's _isCapturing/_lastCapturedText/_capturedText/_capturedKey)
        StringBuilder GestureTextBuilder => _lastCapturedText ?? (_lastCapturedText = new StringBuilder());
        string _textBeforeUnavailableKey;
        string _originalGestureText;
        ICollectionView gestureCollectionView { get => _gesturesView; set => _gesturesView = value; }
        string _searchText;

        /// <summary>
        /// Text the shortcuts list is filtered by.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                gestureCollectionView?.Refresh();
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        // lists the pieces fill under other names than the fields piece declares
        int _selectedAxisIndex;
        List<DeviceInfo> AvailableLicenses => _deDevices;
        DeviceInfo SelectedLicense { get => SelectedDevice; set => SelectedDevice = value; }
        ObservableCollection<ServerInfo> ServerInfoList => AllServers;
        int _highestMotorCount;
        bool _distanceUnitsChanged;
        DeviceConnectionState CurrentDeviceState => DeviceConnState;

        // server search
        IPAddress IPToFind { get => _ipAddress ?? IPAddress.Broadcast; set => _ipAddress = value; }
        Timer IPListenerStateChange { get => _addServerStateTimer; set => _addServerStateTimer = value; }
        Timer addServerTimer { get => _addServerStateTimer; set => _addServerStateTimer = value; }
        AddServerTimerState ServerTimerState { get => _addServerTimerState; set => _addServerTimerState = value; }
        AddServerTimerState addServerTimerState { get => _addServerTimerState; set => _addServerTimerState = value; }
        string connectedServerIp => _pmControlsService.ClientSettings.Network.SrvAddress;
        int connectedServerPort => _pmControlsService.ClientSettings.Network.SrvPort;
        string ServerDetectionResultString => _localizationDictionary[PMSettingsKeys.STR_NetApiDetectedserversCaption] as string + "{0}";
        string ServerCheckResultString => _localizationDictionary["ServerCheckResult"] as string;

        private static CompositeID xk() => PMID.AllDevicesID;
        private static CompositeID xp() => PMID.SrvVersionID;
        private static CompositeID xq() => PMID.CurSrvClientsConnectedID;

        private static bool IsBaseInitParam(InitStringParam param) => param.Code == "G17";


        // methods the pieces call under other names
        private void AddServerToList(ServerInfo server) => UpdateServerList(server);
        private void DetectHostUsingServerList() => DetectHost(true);
        private void RaiseAllDevicesViewChanged() => RaisePropertyChanged(nameof(AllDevicesView));
        private void RefreshAllDevicesView() => _allDevicesView.Refresh();
        private void CreateMotorPinViews()
        {
            // a view of the pins for each motor: step, direction and enable are outputs, the others inputs
            for (var i = 0; i < HardwarePinsMotorViews.Count; i++)
                CreateMissingMotorVMs(HardwarePinsMotorViews[i], _highestMotorCount, i < 3 ? (Predicate<object>)_OutputFilter : _InputFilter);
        }
        private void DoServerProcessChange(ServerInfo server) => ChangeServerPointability(server);
        private void RefreshServersList() => UpdateSelectedServer();
        private void FillHardwarePins() => InitializePinCollections();
        private void FillSpindleModes() => FillSpindleModeContainer();
        private void FillControllerInfo() => RefreshDeviceList();
        private void FillGeneralSettings() => RefreshEnumNamesInLists();
        private void RaiseUserMacroListChanged() => RaisePropertyChanged(nameof(UserMacroList));
        private void AddServerTimerCallback(object state) => ServerStateChange(state);

        private void OnServerSearchStarted() => _visualState.IsDetectingServer = true;
        private void OnServerSearchCompleted() => _visualState.IsDetectingServer = false;
        private void OnServerCheckStarted() => ClearServerResults();
        private void OnHostNotFound() => OnServerNotFound();
        private void OnServerSettingsUnavailable() => OnServerCheckFailed();
        private void ServerDetectedEvent() => SetServerCheckFailedResult();


        // the Tabs piece's names
        UserMacro selectedUserMacro { get => _curMacro; set => _curMacro = value; }
        bool isInitialized;
        PmControls SettingsLocalCopy => _pmControlsService;
        ClientVisualState ServerStatus => _visualState;
        ConfigurationDataViewModel AvailableUnits => this;
        List<DistanceUnitsModel> MotorUnitsList => DistanceUnitsModels;
        RangeEnabledObservableCollection<DistanceUnitsModel> MotorUnitsCollection { get; } = new RangeEnabledObservableCollection<DistanceUnitsModel>();
        ObservableCollection<SpindleModeName> AvailablePinsForDropDown { get => _spindleModeNames; set => _spindleModeNames = value; }
        RangeEnabledObservableCollection<HardwarePin> AvailableMCUPinsCollection { get => _hardwarePins; set => _hardwarePins = value; }
        List<CollectionViewEntity> VisualEffectsPinsCollection { get => _sameHardwarePins; set => _sameHardwarePins = value; }
        List<List<CollectionViewEntity>> MotorPinsCollection { get => _motorsViews; set => _motorsViews = value; }
        List<List<CollectionViewEntity>> InputOutputPinsCollection { get => _pinoutViews; set => _pinoutViews = value; }
        Predicate<object> HardwareOutputPinsFilter => _OutputFilter;
        Predicate<object> HardwareInputPinsFilter => _InputFilter;
        int PinsPerMotorCount => ServerSettingsLocalCopy.Device.MotorsMax;

        public string SelectedUserMacroProgram
        {
            get => SelectedUserMacro?.Action;
            set { if (SelectedUserMacro != null) SelectedUserMacro.Action = value; }
        }

        public string SelectedUserMacroCommand
        {
            get => SelectedUserMacro?.Caption;
            set { if (SelectedUserMacro != null) SelectedUserMacro.Caption = value; }
        }

        public string LicenseState
        {
            get => SelectedDevice?.LicenseState;
            set { if (SelectedDevice != null) SelectedDevice.LicenseState = value; }
        }

        private void FillCollectionViewEntities(ICollection<CollectionViewEntity> views, int count, Predicate<object> filter) => CreateMissingMotorVMs(views, count, filter);
        private void InitializeLicense() => GetConfigurationInformation();
        private void InitializeUnits() => AddDistanceUnits();
        private void InitializeConfigurationTab() => InitConfigVisualState();
        private void InitializeServerControl() => InitializeServerSearch();
        private void InitializeServerScan() => StartSettingsTask();
        private void LoadServerSettings() => UpdateServerSettingsData();
        private void ResetUnitsValidity() => _distanceUnitsChanged = false;

        // the commands of the settings, the log and the trace are created on first use: nothing to set up ahead
        private void InitializeLogAndTrace() { }
        private void InitializeServerCommands() { }
        private void InitializeMacroCommands() { }
        private void InitializeJogStepCommands() { }
        private void InitializeReorderCommands() { }


        // the CYMENEX piece's names
        ResourceDictionary stringResources => _localizationDictionary;
        ObservableCollection<AxisName> Macros { get => _userAxisNames; set => _userAxisNames = value; }
        bool isFourAxisModule => _sharedState.IsHybridSix;
        AxisInfo lastSelectedAxis;
        XmlConfig gCodeFileParser => _xmlConfig;
        PmControls gCodeParserSettings => _pmControlsService;
        string gCodeExtensions { get => _gCodeExtensions; set => _gCodeExtensions = value; }
        string editorPath { get => _editorPath; set => _editorPath = value; }
        bool ShowProFeatures { get => _showProEditionFeatures; set => _showProEditionFeatures = value; }
        CollectionViewSource UserMacroListViewSource { get => UserMacro4HeaderList; set => UserMacro4HeaderList = value; }
        RangeEnabledObservableCollection<JogStep> JogStepValues => _jogSteps;

        private static class controlsUpdatedPublisher
        {
            public static void Subscribe(IControlsUpdatedEventSubscriber subscriber) => MainCore.Instance.RegisterControlsUpdatedEventSubscriber(subscriber);
        }

        private bool OnFilterUserMacroList(object item) => _OverflowMacroFilter(item);
        private void UpdateAxesInfo() => InitConfigVisualState();
        private void RefreshAxisSettings() => UpdateApplicationInstance();
        private void SetGCodeInitCommands(ObservableCollection<InitStringParam> commands) => GCodeInitStringParams = commands;
        private void RegisterMessages() => InitializePropertyDictionary();

        private void LoadControlSettings()
        {
            UpdateClientSettingsData();
            UpdateServerSettingsData();
        }

        // the settings window's calls
        internal void AxisToMoveChanged(object selectedIndex) => AxisMoveOrderSelectionChanged(selectedIndex);
        internal void AxisOrderLineUp(object listBox) => MoveAxisUp(listBox);
        internal void AxisOrderLineDown(object listBox) => MoveAxisDown(listBox);
        internal void UserMacroLineUp() => MoveUserMacroUp();
        internal void UserMacroLineDown() => MoveUserMacroDown();
        internal void ExpandAllShortcuts() => ToggleAllShortcutGroups();
        internal void ExpandShortcutGroup(object group) => ToggleShortcutGroup(group);
        internal void OnMappingChanged(object axisId) => UpdateMotorMapping(axisId);
        internal void OnMotorAdd() => SetMotorIndexNumbers();
        internal void OnMotorRemove() => RemoveMotorIndexNumbers();
        internal void SelectedServerChanged(SelectionChangedEventArgs args) => OnServerSelectionChanged(args);
        internal void GCodeInitStringChanged(Control control) => UpdateGCodeInitString(control);
        internal void SelectSettingsTab(TabItem tabItem) => OnSettingsTabChanged(tabItem);
        internal void OnSettingsChanged() => MarkAsChanged();
        internal void StartServerDetection(bool useServerList) => DetectHost(useServerList);

        internal void HandleGestureKeyDown(KeyEventArgs args)
        {
            if (string.IsNullOrEmpty(_originalGestureText) && SelectedGesture != null)
                _originalGestureText = SelectedGesture.GestureToEdit;
            OnPreviewKeyDown(args);
        }

        /// <summary>
        /// Releasing the gesture's key completes the capture: the text shown stays until a modifier starts a new one.
        /// </summary>
        internal void HandleGestureKeyUp(KeyEventArgs args)
        {
            Key key = args.Key == Key.System ? args.SystemKey : args.Key;
            if (key == _capturedKey && SelectedGesture != null)
            {
                _isCapturing = true;
                _capturedText = SelectedGesture.GestureToEdit;
            }
            args.Handled = true;
        }

        internal void OnGestureManagement(bool cancel)
        {
            EndHotkeyEdit(cancel);
            _originalGestureText = string.Empty;
            _isCapturing = false;
        }

        /// <summary>
        /// The settings window opened: edit copies of the client and server settings.
        /// </summary>
        internal void SettingsWindowLoaded()
        {
            _visualState.SettingsAreOpen = true;
            UpdateClientSettingsData();
            UpdateServerSettingsData();
            if (ServerSettingsLocalCopy != null)
            {
                InitConfigVisualState();
                UpdatePrepAxisOrderTable();
            }
            InitializeServerSearch();
            SettingsVisualUpdate();
        }

        internal void SettingsWindowUnloaded()
        {
            OnViewClosing();
            _visualState.SettingsAreOpen = false;
        }

        internal void SaveSettings()
        {
            SettingsApplying.Raise(this);
            ApplyClientSettings();
            ApplyServerSettings();
        }

        internal void CancelSettings()
        {
            UpdateClientSettingsData();
            UpdateServerSettingsData();
        }
    }

    /// <summary>
    /// Conversions and members the settings pieces call on other types.
    /// </summary>
    internal static class ConfigurationExtensions
    {
        extension(CompositeID)
        {
            public static CompositeID Language => PMID.ServerLocaleID;
            public static CompositeID LastUsedMachine => PMID.SrvConfigID;
            public static CompositeID LicenseState => PMID.DevLicenseStateID;
        }

        extension(ConfigAxis axis)
        {
            public RelayCommand<double> VelocityCommand => new RelayCommand<double>(v => axis.Velocity = v, v => v > 0);
            public RelayCommand<double> SetStepsPerUnitCommand => new RelayCommand<double>(v => axis.StepsPerUnit = v, v => v > 0);
        }

        /// <summary>The text as a number, NaN when it is none.</summary>
        public static double ToDoubleOr(this string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : double.NaN;
        }

        public static bool IsNan(this double value) => double.IsNaN(value);

        public static double RoundDecimals(this double value) => Math.Round(value, PMConstants.DistancePrecision);

        /// <summary>The language code the server is told.</summary>
        public static object GetExtension(this CultureInfo culture) => HelperMethods.CultureToTwoLetterString(culture);

        public static string GetStringValue(this ServerConfig config, CompositeID id) => PmGlobal.PmControls.GetStringValue(id);

        public static void ApplyVisualSettingsToViewModel(this PreviewControlViewModel preview, VisualSettings settings) => preview.ApplyVisualSettingsToViewModel(settings);
    }
}
