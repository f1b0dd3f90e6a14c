using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ConfigurationDataViewModel's services and fields under the names its pieces use, its constructor,
    /// and the handlers its commands and services name.
    /// </summary>
    public partial class ConfigurationDataViewModel
    {
        /// <summary>
        /// Strings of the numbered look-up the pieces call: property names raised, parameter keys, log texts.
        /// </summary>
        private static readonly Dictionary<int, string> StringTable = new Dictionary<int, string>
        {
            { 25778, "BtnSoftLimitsState" },
            { 26070, "F" },
            { 26076, "Device connection state changed from {0} to {1}" },
            { 26154, nameof(DeviceConnState) },
            { 26188, nameof(BtnClearGCodeCacheState) },
            { 26238, nameof(JogIncrementsList) },
            { 26262, nameof(BtnClearGCodeCacheEnabled) },
            { 26316, nameof(BtnDeviceFactoryResetEnabled) },
            { 26376, nameof(BtnDeviceFactoryResetState) }
        };

        /// <summary>
        /// The controls the settings show, as the pieces name them.
        /// </summary>
        private static class CompositeIDs
        {
            public static CompositeID GCodeFromEditor => PMID.FeedrateInitId;
            public static CompositeID ClearGCodeCache => PMID.BtnClearGCodeCacheID;
            public static CompositeID FactoryReset => PMID.BtnSetDefaultDeviceConfigId;
            public static CompositeID UserConnectionState => PMID.DevConnStateID;
            public static CompositeID JogIncrementsSaved => PMID.JogStepID;
            public static CompositeID GlobalSoftLimit => PMID.BtnSoftLimitsID;
        }

        /// <summary>
        /// The client's visual state as the pieces reach it.
        /// </summary>
        private static class KernelAccessor
        {
            public static bool SettingsAreOpen => SimpleIoc.Default.GetInstance<ClientVisualState>().SettingsAreOpen;
        }

        private static class Globals
        {
            public static bool SettingsAreOpen => KernelAccessor.SettingsAreOpen;

            public static ModuleType LoadedModule => SimpleIoc.Default.GetInstance<ClientVisualState>().LoadedModule;
        }

        /// <summary>
        /// Keys and controls of the settings: the simulator's device name in the language dictionary,
        /// the coolant output pin names of the server configuration, the cutter compensation tolerance control.
        /// </summary>
        private static class Resources
        {
            public const string SIMULATOR = "Simulator";
            public const string MIST_COOLANT = "MIST";
            public const string FLOOD_COOLANT = "FLOOD";
            public static CompositeID CUTTER_COMP_TOLERANCE => PMID.CVToleranceID;
        }

        public event PropertyChangingEventHandler PropertyChanging;

        XmlConfig _xmlConfig;
        PmControls _pmControlsService;
        LocalizationManager _languageManager;
        KeyboardManager _keyboardService;
        ClientVisualState _visualState;
        SharedVisualState _sharedState;
        ResourceDictionary _localizationDictionary;
        ShortcutGroup _expandedShortcutGroups;
        Dictionary<CompositeID, string[]> propertiesByControl;

        // the jog increments list and the selected increment under the pieces' other names
        RangeEnabledObservableCollection<JogStep> _jogIncrementsList => _jogSteps;

        // values the pieces keep under other names than the fields piece (Runtime) declares
        JogStep _selectedJogIncrementValues { get => _curJogStep; set => _curJogStep = value; }
        CultureInfo _language { get => _selectedCultureInfo; set => _selectedCultureInfo = value; }
        Dictionary<CultureInfo, string> _allLanguages { get => _culturesDictionary; set => _culturesDictionary = value; }
        List<DistanceUnitsModel> distanceUnitsModels => _distanceUnitsCollection;
        List<TabStripPlacementVariant> _tabPlacementVariants { get => _tabStripPlacements; set => _tabStripPlacements = value; }
        List<VisualizationQualityVariant> _visQualityVariants { get => _visualizationQualities; set => _visualizationQualities = value; }
        int _srvPort { get => _portNumber; set => _portNumber = value; }
        ObservableCollection<InitStringParam> _initStringParams { get => _iniParams; set => _iniParams = value; }
        List<CollectionViewEntity> _spindleViews { get => _sameHardwarePins; set => _sameHardwarePins = value; }
        RangeEnabledObservableCollection<UserMacro> _userMacroList { get => _userMacros; set => _userMacros = value; }
        UserMacro _selectedUserMacro { get => _curMacro; set => _curMacro = value; }
        ObservableCollection<AxisOrderItem> _axisMoveOrder { get => _axisOrders; set => _axisOrders = value; }
        AxisOrderItem _axisToMove { get => _selectedAxisOrder; set => _selectedAxisOrder = value; }
        Dictionary<ShortcutGroup, string> _assignableShortcutGroupNames { get => _shortcutGroups; set => _shortcutGroups = value; }
        ResourceDictionary _resources => _localizationDictionary;

        // values no other piece holds
        string _serverDetectionResult;
        string _serverCheckResult;
        ObservableCollection<ServerInfo> _allServers;
        ServerInfo _selectedServer;
        ICollectionView _allDevicesView;
        string _gCodeExtensions;
        int _selectedIndex;
        ServerConfig _serverSettingsLocalCopy;
        ClientConfig _clientSettingsLocalCopy;
        double _spmTmp;
        double _velTmp;
        double _stepsFreq;
        string _editorPath;
        string _gestureToEdit;
        string _srvIpToFind;
        string _gCodeInitString;
        bool _changed;
        bool _hardwareSettingsChanged;
        List<List<CollectionViewEntity>> _motorsViews = new List<List<CollectionViewEntity>>();
        List<List<CollectionViewEntity>> _pinoutViews = new List<List<CollectionViewEntity>>();
        CollectionViewSource _userMacro4HeaderList;
        int _categoryOffset;
        EventHandler<EventArgs<ControlAction>> ControlActionPublished => ControlActionDone;

        public ConfigurationDataViewModel()
        {
            InitializeServices();
        }

        private static string ResolveString(int id) => StringTable[id];

        private void JogStepLineUp() => MoveJogIncrementUp();
        private void JogStepLineDown() => MoveJogIncrementDown();
        private void JogStepAdd() => AddJogIncrement();
        private void JogStepRemove() => RemoveJogIncrement();

        /// <summary>
        /// Asks the server to restore the device's default configuration.
        /// </summary>
        private void DeviceFactoryReset()
        {
            if (!BtnDeviceFactoryResetEnabled)
                return;
            _pmControlsService.SetValue(CompositeIDs.FactoryReset, 1);
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeIDs.FactoryReset, 1, "", CMDModifiers.None)));
        }

        private void OnServerConnected(object sender, EventArgs<bool> e)
        {
            DeviceConnState = e.Data ? DeviceConnectionState.Connected : DeviceConnectionState.Disconnected;
        }

        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (CompositeID id in e.Data)
            {
                string[] properties;
                if (propertiesByControl.TryGetValue(id, out properties))
                    foreach (string property in properties)
                        RaisePropertyChanged(property);
            }
        }

        /// <summary>
        /// Shows the settings as they stand now.
        /// </summary>
        private void InitializeSettings()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Fills the jog increments from the client settings, or with the defaults when there are none.
        /// </summary>
        private void InitializeJogIncrements()
        {
            List<JogStep> steps = _pmControlsService.ClientSettings.System.JogSteps;
            UtilityMethods.RunInDispatcherThread(() =>
            {
                _jogSteps.Clear();
                _jogSteps.AddRange(steps != null && steps.Count > 0 ? steps : new List<JogStep>(BrilaDex.GUI.Constants.PMConstants.DefaultJogIncrementsForCycleMode));
            }, null);
        }
    }
}
