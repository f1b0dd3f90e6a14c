using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;
using CollectionViewEntity=BrilaDex.GUI.Shared.Models.CollectionViewEntity;
using EventArgs=System.EventArgs;
using TabStripPlacement = BrilaDex.GUI.Enumerations.TabStripPlacement;
using Timer=System.Threading.Timer;

namespace BrilaDex.GUI.ViewModels {
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber {
        #region Explicit Interface Implementations

        /// <summary>
        /// Gets <see cref="EventHandler{EventArgs}"/> to <see cref="ControlsUpdatedEvent"/> method
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        /// <summary>
        /// Gets <see cref="EventHandler{EventArgs}"/> to <see cref="ConnectedUpdated"/> method
        /// </summary>
        public EventHandler<EventArgs<bool>> ServerConnectedEventHandler { get; private set; }

        /// <summary>
        /// Occurs when specific control action was done.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// Occurs when settings are updated.
        /// </summary>
        public event EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        /// <summary>
        /// Occurs when server address is entered.
        /// </summary>
        public event EventHandler<ServerAddressEventArgs> ServerAddressEntered;

        /// <summary>
        /// Occurs when device connection state has changed.
        /// </summary>
        public event EventHandler<EventArgs<DeviceConnectionState>> DeviceConnectionStateChanged;

        /// <summary>
        /// Occurs when settings are applying.
        /// </summary>
        public event EventHandler SettingsApplying;

        #endregion

        #region Commands Properties

        /// <summary>
        /// The command is created on the first read and cached in its backing field, so every later
        /// read returns the same instance. It is built without a can-execute predicate, so it
        /// always reports that it can execute.
        /// </summary>
        public ICommand DeviceFactoryResetCommand {
            get {
                return _deviceFactoryResetCommand ??
                       (_deviceFactoryResetCommand = new RelayCommand(DeviceFactoryReset));
            }
        }

        /// <summary>
        /// This uses the same lazy, cached pattern as the other command properties, also with no
        /// can-execute predicate.
        /// </summary>
        public ICommand JogStepLineUpCommand {
            get {
                return _jogStepLineUpCommand ??
                       (_jogStepLineUpCommand = new RelayCommand(JogStepLineUp));
            }
        }

        public ICommand JogStepLineDownCommand {
            get {
                return _jogStepLineDownCommand ??
                       (_jogStepLineDownCommand = new RelayCommand(JogStepLineDown));
            }
        }

        public ICommand JogStepAddCommand {
            get {
                return _jogStepAddCommand ??
                       (_jogStepAddCommand = new RelayCommand(JogStepAdd));
            }
        }

        public ICommand JogStepRemoveCommand {
            get {
                return _jogStepRemoveCommand ??
                       (_jogStepRemoveCommand = new RelayCommand(JogStepRemove));
            }
        }

        #endregion

        #region Fields

        #region Backing Field used in Properties

        // ReSharper disable once RedundantNameQualifier
        private static readonly object ApplyingModificationsLockerObject = new object();
        /// <summary>
        /// Both locker objects are static, so a lock taken on either is shared by every instance of
        /// this view model in the process, not only by the current one.
        /// </summary>
        private static readonly object SyncLockerObject = new object();

        /// <summary>
        /// Starts as false until it is set.
        /// </summary>
        private bool _loadDigitalIfCheckedBase;

        private ResourceDictionary _resourceDictionary;
        private XmlConfig _serverConfig;
        private PmControls _pmControls;
        private LocalizationManager _localizationManager;
        private KeyboardManager _keyboardManager;

        private ClientVisualState _clientVisualState;
        private SharedVisualState _sharedVisualState;

        // ReSharper disable once MemberCanBeMadeStatic.Local
        // ReSharper disable once InconsistentNaming
        private ObservableCollection<ServerInfo> _Servers = new ObservableCollection<ServerInfo>();

        // ReSharper disable once InconsistentNaming
        private ServerInfo _searchServer;

        // ReSharper disable once InconsistentNaming
        private ICollectionView _serversView;

        // ReSharper disable once InconsistentNaming
        private List<DeviceInfo> _deDevices = new List<DeviceInfo>();

        // ReSharper disable once InconsistentNaming
        private DeviceInfo _curDevice;

        // ReSharper disable once InconsistentNaming
        private ObservableCollection<SpindleModeName> _spindleModeNames
            = new ObservableCollection<SpindleModeName>();

        private RangeEnabledObservableCollection<HardwarePin> _hardwarePins
            = new RangeEnabledObservableCollection<HardwarePin>();

        // ReSharper disable once InconsistentNaming
        private List<CollectionViewEntity> _sameHardwarePins = new List<CollectionViewEntity>();
        /// <summary>
        /// Each inner list holds one group of entities. The outer list starts empty, not null.
        /// </summary>
        private List<List<CollectionViewEntity>> _sameFolAdcPins = new List<List<CollectionViewEntity>>();
        private List<List<CollectionViewEntity>> _sameFolDigitalPins = new List<List<CollectionViewEntity>>();

        // ReSharper disable once InconsistentNaming
        private ServerConfig _servConfigBase;
        private ClientConfig _clientConfigBase;

        // ReSharper disable once InconsistentNaming
        private string _companyNameServerConfig, _companyNameClientConfig;

        // ReSharper disable once InconsistentNaming
        private AddServerTimerState _addServerTimerState = AddServerTimerState.Stopped;
        private DialogOptions _dialogOptions;

        // ReSharper disable once InconsistentNaming
        private int _cursorPosition;

        // ReSharper disable once InconsistentNaming
        private AxisInfo _curAxis;

        // ReSharper disable once InconsistentNaming
        private ObservableCollection<AxisInfo> _devAxes = new ObservableCollection<AxisInfo>();

        // ReSharper disable once InconsistentNaming
        private ConfigMotor _confMotCopy;

        // ReSharper disable once InconsistentNaming
        private ObservableCollection<AxisName> _userAxisNames = new ObservableCollection<AxisName>();

        /// <summary>
        /// The field initializer makes the state read Disconnected until another state is stored.
        /// </summary>
        private DeviceConnectionState _deviceConnectionState = DeviceConnectionState.Disconnected;

        // ReSharper disable once InconsistentNaming
        private Timer _addServerStateTimer;

        // ReSharper disable once InconsistentNaming
        private string _newServerAddress;

        /// <summary>
        /// Each CompositeID maps to at most one string array. This declaration does not fix the
        /// length of each array.
        /// </summary>
        private Dictionary<CompositeID, string[]> _axisOutColors = new Dictionary<CompositeID, string[]>();

        // ReSharper disable once InconsistentNaming
        private ObservableCollection<InitStringParam> _iniParams = new ObservableCollection<InitStringParam>();

        private string _selectedInitString;
        /// <summary>
        /// Holds 0 until a port number is assigned.
        /// </summary>
        private int _portNumber;
        /// <summary>
        /// Holds null until an address is assigned.
        /// </summary>
        private IPAddress _ipAddress;
        private string _company;
        private string _serialNumber;

        // ReSharper disable once InconsistentNaming
        private int _appClosingTimeoutSettingMs;
        /// <summary>
        /// Both brake flags start as false until they are set.
        /// </summary>
        private bool _enableBrakeOnAppClosing;
        private double _brakeTimeout;
        private double _axesSpeed;

        // ReSharper disable once InconsistentNaming
        private double _axesAcceleration;
        private bool _enableBrakeOnGraphicAppClosing;


        /// <summary>
        /// Lookup uses CultureInfo equality, which compares the culture name and compare info. Two
        /// separately created objects for the same culture therefore hit the same entry.
        /// </summary>
        private Dictionary<CultureInfo, string> _culturesDictionary = new Dictionary<CultureInfo, string>();

        // ReSharper disable once InconsistentNaming
        private List<TabStripPlacementVariant> _tabStripPlacements = new List<TabStripPlacementVariant>();

        // ReSharper disable once InconsistentNaming
        private List<VisualizationQualityVariant> _visualizationQualities = new List<VisualizationQualityVariant>();

        private RangeEnabledObservableCollection<GestureInfo> _gestures =
            new RangeEnabledObservableCollection<GestureInfo>();

        private CollectionViewSource _groupedGestures;
        private GestureInfo _curGesture;

        // ReSharper disable once InconsistentNaming
        private CultureInfo _selectedCultureInfo;

        // ReSharper disable once InconsistentNaming
        private ObservableCollection<AxisOrderItem> _axisOrders = new ObservableCollection<AxisOrderItem>();

        // ReSharper disable once InconsistentNaming
        private AxisOrderItem _selectedAxisOrder;
        private int _resortingAxisDelay;
        /// <summary>
        /// Each shortcut group maps to a single string, and a group cannot appear twice as a key.
        /// </summary>
        private Dictionary<ShortcutGroup, string> _shortcutGroups = new Dictionary<ShortcutGroup, string>();
        private UserMacro _curMacro;
        private RangeEnabledObservableCollection<UserMacro> _userMacros = new RangeEnabledObservableCollection<UserMacro>();
        /// <summary>
        /// The field is readonly, so this collection instance never changes after construction.
        /// Anything bound to it keeps seeing the same object, and jog steps are changed only by
        /// adding, removing or reordering items inside it.
        /// </summary>
        private readonly RangeEnabledObservableCollection<JogStep> _jogSteps = new RangeEnabledObservableCollection<JogStep>();
        // ReSharper disable once InconsistentNaming
        private JogStep _curJogStep;
        private bool _isCapturing;
        private StringBuilder _lastCapturedText;
        private string _capturedText;
        private Key _capturedKey;

        // ReSharper disable once InconsistentNaming
        private string _filePath;

        // ReSharper disable once InconsistentNaming
        private string _globalFilePath;

        // ReSharper disable once InconsistentNaming
        private int _refreshInterval;

        // ReSharper disable once InconsistentNaming
        private string _defGFilePath;

        private bool _useDefGFilePath;


        // ReSharper disable once InconsistentNaming
        private DistanceUnits _distanceUnits, _startDistanceUnits;

        // ReSharper disable once InconsistentNaming
        private bool _hardwareTimerCallbackInProgress;

        #endregion

        #region Commands

        // ReSharper disable once InconsistentNaming
        private ICommand _deviceFactoryResetCommand;

        // ReSharper disable once InconsistentNaming
        private ICommand _jogStepLineUpCommand;

        // ReSharper disable once InconsistentNaming
        private ICommand _jogStepLineDownCommand;

        // ReSharper disable once InconsistentNaming
        private ICommand _jogStepAddCommand;

        // ReSharper disable once InconsistentNaming
        private ICommand _jogStepRemoveCommand;

        #endregion

        #region Lists

        // ReSharper disable once InconsistentNaming
        private readonly List<DistanceUnitsModel> _distanceUnitsCollection
            = new List<DistanceUnitsModel>();

        #endregion

        #region Visual Lists

        // ReSharper disable once InconsistentNaming
        private ShortcutGroup _shortcutGroup;

        #endregion

        #endregion
    }
}
