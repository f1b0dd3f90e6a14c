#region Using Directives

using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using VisualizationControl;

#endregion

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Exposes all miscellaneous methods and properties for the main backend logic that controls the API calls and network communications.
    /// </summary>
    public partial class MainCore
    {
        #region Fields

        /// <summary>
        /// The core GUI network communication stream's Window token identifier.
        /// </summary>
        public static readonly Guid MainWindowToken = Guid.NewGuid();

        /// <summary>
        /// The core Client GUI network communication stream's Token identifier.
        /// </summary>
        public static readonly Guid MainCoreToken = Guid.NewGuid();

        /// <summary>
        /// The ResourceDictionary holding the application's resources.
        /// </summary>
        ResourceDictionary UIResourceDict;

        /// <summary>
        /// A thread-safe singleton instance of the MainCore class.
        /// </summary>
        static readonly Lazy<MainCore> _instance = new Lazy<MainCore>(() => new MainCore());

        /// <summary>
        /// The PmControls instance used by the core.
        /// </summary>
        PmControls _pmControls;

        /// <summary>
        /// The view model representing the Client's current visual UI state.
        /// </summary>
        ClientVisualState _clientVisualState;

        /// <summary>
        /// The view model for access control.
        /// </summary>
        AccessControlViewModel _accessControlViewModel;

        /// <summary>
        /// The LocalizationManager instance for the GUI application's localization.
        /// </summary>
        LocalizationManager _localizationManager;

        /// <summary>
        /// The Plugin Manager instance.
        /// </summary>
        PluginManager _pluginManager;

        /// <summary>
        /// The GUI's XML configuration.
        /// </summary>
        XmlConfig _xmlConfig;

        /// <summary>
        /// File operations used by the core.
        /// </summary>
        FileOperations _fileOperations;

        /// <summary>
        /// Parser for incoming input data.
        /// </summary>
        InputDataParser _inputDataParser;


        /// <summary>
        /// Holds the host IP address.
        /// </summary>
        IPAddress _hostAddress;

        /// <summary>
        /// The host port for the client GUI.
        /// </summary>
        int _hostPort;

        /// <summary>
        /// The server port last connected to.
        /// </summary>
        int _serverPort;

        /// <summary>
        /// Handle of the server process. It is null while no process has been assigned.
        /// </summary>
        Process _serverProcess;

        /// <summary>
        /// Handle of the helper process. It is null while no process has been assigned.
        /// </summary>
        Process _helperProcess;

        #region DateTime settings for TCP

        /// <summary>
        /// Starts at the time the instance is created, not DateTime.MinValue, so any interval
        /// measured from it begins at construction instead of being very large on first use.
        /// </summary>
        DateTime _lastSent = DateTime.Now;

        /// <summary>
        /// The time at which the server connection was last received.
        /// </summary>
        DateTime _lastReceived = DateTime.Now;

        #endregion

        #region Network streams


        /// <summary>
        /// The client carrying the GUI's network communications.
        /// </summary>
        TCPClient _guiClient = null;

        /// <summary>
        /// The client carrying the GCode's network communications.
        /// </summary>
        TCPClient _gCodeClient = null;

        /// <summary>
        /// The client carrying the JSON serialized network communications.
        /// </summary>
        TCPClient _jsonClient = null;

        #endregion

        #region Custom network loops

        /// <summary>
        /// The task running the custom network loop. It is null until a task is assigned, because
        /// reference fields default to null.
        /// </summary>
        Task _networkLoopTask;

        #endregion

        /// <summary>
        /// The application's main window.
        /// </summary>
        MainWindow _mainWindow;

        /// <summary>
        /// The main window's view model.
        /// </summary>
        MainWindowViewModel _mainWindowViewModel;

        /// <summary>
        /// The view model for the GCode control.
        /// </summary>
        GCodeControlViewModel _gCodeControlViewModel;

        /// <summary>
        /// The view that displays progress.
        /// </summary>
        ProgressView _progressView;

        /// <summary>
        /// The progress view's view model.
        /// </summary>
        ProgressViewModel _progressViewModel;

        /// <summary>
        /// The view model for the preview control.
        /// </summary>
        PreviewControlViewModel _previewControlViewModel;

        VisualizationUserControl _visualizationControl;

        bool Closing;

        /// <summary>
        /// The most recent pin state held by the core.
        /// </summary>
        PinStateUpdated _pinState;

        object _lockObject;

        #endregion

        #region Public Properties

        /// <summary>
        /// Handler for control actions completed in the GUI application.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<ControlAction>> ControlActionEventHandler { get; private set; }

        /// <summary>
        /// Handler for update requests made by the user.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<bool>> UpdateRequestedEventHandler { get; private set; }

        /// <summary>
        /// Handler for confirmed updates.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<string>> UpdateConfirmedEventHandler { get; private set; }

        /// <summary>
        /// Handler for GCode Control notifications.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<string>> GCodeControlNotificationsEventHandler { get; private set; }

        /// <summary>
        /// Handler for an entered remote server address.
        /// </summary>
        public EventHandler<ServerAddressEventArgs> ServerAddressEnteredEventHandler { get; private set; }

        /// <summary>
        /// Handler instructing User Controls to update their State and visual representation in the GUI's User Interface.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> UpdateControlInsideClientEventHandler { get; private set; }

        /// <summary>
        /// Handler for updated distance units.
        /// </summary>
        public EventHandler<DistanceUnitsUpdatedEventArgs> UpdateDistanceUnitsDependentControlEventHandler { get; private set; }

        #endregion

        #region Public Events

        /// <summary>
        /// Event notifies any subscribed listener to be aware that one or more User Control's state has been changed.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdated;

        /// <summary>
        /// Fires when a connection to the server has been established.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<bool>> ServerConnected;

        /// <summary>
        /// Event fires when software update info is available.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<SoftwareInfo>> UpdateAvailable;

        /// <summary>
        /// Event fires when a message has been received from the server.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<StrValAction>> ServerMessageReceived;

        /// <summary>
        /// Event fires whenever pin state info has been updated.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<PinStateUpdated>> PinStateInfoUpdated;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The null-conditional reads the delegate once, so raising with no subscribers does
        /// nothing, and a handler removed on another thread between the check and the call cannot
        /// cause a NullReferenceException. The raisers below follow the same pattern.
        /// </summary>
        protected void OnControlsUpdated(HashSet<CompositeID> data) => ControlsUpdated?.Invoke(this, new Shared.Models.EventArgs<HashSet<CompositeID>>(data));

        /// <summary>
        /// The flag is passed through unchanged, so listeners receive both true and false and must
        /// check the payload rather than treat every raise as a successful connection.
        /// </summary>
        protected void OnServerConnected(bool available) => ServerConnected?.Invoke(this, new Shared.Models.EventArgs<bool>(available));

        protected void OnUpdateAvailable(SoftwareInfo data) => UpdateAvailable?.Invoke(this, new Shared.Models.EventArgs<SoftwareInfo>(data));

        protected void OnServerMessageReceived(StrValAction action) => ServerMessageReceived?.Invoke(this, new Shared.Models.EventArgs<StrValAction>(action));

        #endregion
    }
}
