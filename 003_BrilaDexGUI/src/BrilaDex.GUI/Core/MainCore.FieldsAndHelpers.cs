using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Communication;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;
using PMClient;
using VisualizationControl;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// MainCore's fields under the names its pieces use, and the members the pieces call that no piece holds.
    /// </summary>
    public partial class MainCore
    {
        static readonly Lazy<MainCore> _lazyInstance = new Lazy<MainCore>(() => new MainCore());

        /// <summary>
        /// The licence level the server reports (LicenseEditionInfoViewModel) goes to the licence features.
        /// </summary>
        public EventHandler<EventArgs<LicenseType>> LicenseTypeChangedEventHandler => BrilaDex.GUI.Logic.LicenseFeatureManager.Instance.LicenseTypeChanged;

        // services
        XmlConfig _xmlConfiguration;
        PmControls _pmControlsService;
        ClientVisualState _visualState;
        AccessControlViewModel _accessControl;
        LocalizationManager _localizationService;
        PluginManager _pluginManagerService;
        FileOperations _fileOperationsService;
        ResourceDictionary _languageDictionary;

        // server address, command port, reconnect interval
        IPAddress _serverAddress;
        int _cmdPort;
        int _cmdReconnectInterval;

        // G-code editor: file times before and after editing, editor processes
        DateTime _gCodeFileTimeBeforeEdit;
        DateTime _gCodeFileTimeAfterEdit;
        Process _gCodeEditorProcess;
        Process _editorProcess;

        object _syncRoot;
        PinStateUpdated _lastPinStateUpdate;

        // views and view models
        VisualizationUserControl _visualControl;
        MainWindowViewModel _mainViewModel;
        MainWindow _mainWindowView;
        GCodeControlViewModel _gCodeViewModel;
        PreviewControlViewModel _previewViewModel;
        ProgressViewModel _loadingProgressViewModel;
        ProgressView _loadingProgressView;

        // connection: command port, parser, dispatcher, connect task; file channels (send, receive G-code, receive 3D)
        BrilaDexCommandPortImp _commandConnection;
        InputDataParser _inputParser;
        CommandDispatcher _commandDispatcher;
        Task _connectTask;
        TCPClient _gCodeSendClient;
        TCPClient _gCodeReceiveClient;
        TCPClient _model3DReceiveClient;

        public PmControls PmControls => _pmControlsService;

        public ClientVisualState ClientVisualState => _visualState;

        public ClientConfig ClientSettings => _pmControlsService.ClientSettings;

        /// <summary>
        /// Sends a control action to the server, as one from a view model.
        /// </summary>
        public void SendControlAction(ControlAction action) => NewControlActionHandler(action);

        private void OnControlRequested(ControlAction action) => NewControlActionHandler(action);

        /// <summary>
        /// Converts the unit-dependent controls when the client's distance units change.
        /// </summary>
        private void UpdateDistanceControlInsideClientDelegate(object sender, DistanceUnitsUpdatedEventArgs e)
        {
            var ids = new HashSet<CompositeID>(e.Controls ?? _pmControlsService.ControlsInMillimeters);
            foreach (CompositeID id in ids)
                _pmControlsService.SetValue(id, _pmControlsService.GetConvertedValue(e.DistanceUnitsPrev, e.DistanceUnitsNext, id));
            OnControlsUpdated(ids);
        }

        /// <summary>
        /// Picked, dropped, edited or startup G-code file: remember it and load it.
        /// </summary>
        private void UpdateGCodePath(string path)
        {
            AddRecentFile(path);
            SetNewFileData(path);
        }

        private void LoadStartupFile() => LoadGCodeFile(_pmControlsService.StartupArgs[PMConstants.LoadFileArg]);

        private void PrepareNewFileLoading()
        {
            if (_fileOperationsService.FileLoaded)
                CloseCurrentFile();
        }

        private void OnNewFileLoadingStarted() => InitializeNotificationWindow();

        private void CloseProgressView() => _loadingProgressView?.Close();

        /// <summary>
        /// The preview control is ready: receive the 3D model of the loaded file.
        /// </summary>
        private void OpenPreviewFile() => Listen3DModel();

        /// <summary>
        /// The renderer ran out of memory: the preview is switched off.
        /// </summary>
        private void VisualOutOfMemory()
        {
            _visualState.VisualDisabled = true;
            _visualControl?.CancelLoadModel();
        }

        private static void DisposeObject(BrilaDexCommandPortImp port) => port.Disconnect();

        System.Windows.Threading.DispatcherTimer _previewTimer;

        /// <summary>
        /// Starts (once) the timer that keeps the tool position in the preview at the current axis coordinates.
        /// </summary>
        private void registerPreViewTimer()
        {
            if (_previewTimer != null || Application.Current == null)
                return;
            _previewTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromSeconds(1), System.Windows.Threading.DispatcherPriority.Background, (s, e) =>
                _visualControl?.SetCurrentCoordinates((float)_pmControlsService.GetValue(PMID.AxisXCoordID),
                    (float)_pmControlsService.GetValue(PMID.AxisYCoordID), (float)_pmControlsService.GetValue(PMID.AxisZCoordID)),
                Application.Current.Dispatcher);
        }

        /// <summary>
        /// A notification for the server: a text on the server warning control.
        /// </summary>
        private static ControlAction GenerateNotification(bool state, string message) => new ControlAction(PMID.SrvWarningID, state ? 1 : 0, message);

        private static void Log(string message, PMExceptionHandler.Level level, string category) => PMExceptionHandler.Log(message, level, category);
    }

    internal static class CommandDispatcherExtensions
    {
        /// <summary>
        /// Sends a notification to the server as the text action it is.
        /// </summary>
        internal static void SendNotification(this CommandDispatcher dispatcher, ControlAction notification) => dispatcher.SendText(notification);
    }

    /// <summary>
    /// Notifications MainCore.HandleNotifications dispatches on: the texts the view models, the parser and the file channels send.
    /// </summary>
    public static class MessageIds
    {
        public const string GCodeControlViewModel_LaunchAscFile = "CreateFile";
        public const string GCodeControlViewModel_SelectAscFile = "EditFile";
        public const string GCodeControlViewModel_DropAscFile = "LoadFile";
        public const string GCodeControlViewModel_ShowRecentFilesList = "LoadRecentFile";
        public const string GCodeControlViewModel_DropAscFileWithText = "LoadDroppedFile";
        public const string GCodeControlViewModel_DropFile = "LoadDroppedText";
        public const string InputDataParser_ShowRenderedData = "ShowRenderedData";
        public const string TCPClientLiveServer_ShutDown = "Finished sending G-Code";
        public const string TCPClientMainServer_ShutDown = "Finished receiving generated G-Code";
        public const string TCPClientBrokerServer_ShutDown = "Communication done from C++";
        public const string PreviewControlViewModel_OpenDataFile = PMConstants.VisualizationControlInitialized;
    }

    /// <summary>
    /// Log texts of MainCore.
    /// </summary>
    public static class NotificationConstants
    {
        public const string FileIsUsedByAnotherProcessLog = "File {0} does not exist or is used by another process.";
        public const string FlagValueUpdate = "Flag {0} {1} updated: {2}";
        public const string FlagValueUpdateLog = "String {0} {1} updated: {2}";
        public const string ServerControlNotInUseInClient = "Control {0} {1} sent by the server is not used by the client (value {2}).";
    }

    /// <summary>
    /// Keys of the update messages in the language dictionary.
    /// </summary>
    public static class IndicationConstants
    {
        public const string NoUpdateReleaseNotesTag = "NoUpdateReleaseNotes";
        public const string NoSysadminRightsForUpdate = "NoSysadminRightsForUpdate";
        public const string NoSysadminRightsCaption = "NoSysadminRightsCaption";
        public const string CannotUpdateTryLater = "CannotUpdateTryLater";
        public const string CannotUpdateCaption = "CannotUpdateCaption";
    }

    /// <summary>
    /// MainCore's connection log.
    /// </summary>
    public static class LogCoordinator
    {
        public static void Info(string message) => PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Info, "MainCore");
    }
}
