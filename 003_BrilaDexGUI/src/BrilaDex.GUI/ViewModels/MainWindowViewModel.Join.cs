using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight.Ioc;
using Ionic.Zip;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.XmlConfiguration;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The MainWindowViewModel constructor (services from SimpleIoc, the handlers App.Main and MainCore hook),
    /// the names MainWindowViewModel.4.cs reads for the fields of MainWindowViewModel.cs, and the members MainCore,
    /// App and the settings/plug-in/notification view models call.
    /// Stop-gaps until the pieces that hold fuller ones join the build (then removed from here):
    /// ShowServerWarning/ShowClientWarning/ShowServerError (MainWindowViewModel.3.cs, through the notifications list),
    /// IsLogsWindowOpen (MainWindowViewModel.2.cs), OnControlsUpdated/OnServerConnectionChanged (.3: OnControlsValuesChanged,
    /// ControlsAvailableEventHandler), OnPinStateChanged/OnUpdateAvailable (v2: RebuildCollections, ShowUpdateMessageBox),
    /// OnPluginStateChanged (DALLATO: ChangeVisualState).
    /// </summary>
    public partial class MainWindowViewModel
    {
        public MainWindowViewModel()
        {
            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            _settings = SimpleIoc.Default.GetInstance<XmlConfig>();
            _state = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _keyboardManager = SimpleIoc.Default.GetInstance<KeyboardManager>();
            _pluginManager = SimpleIoc.Default.GetInstance<PluginManager>();
            _resources = _currentLanguage = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            _topicSignalMappings = new Dictionary<CompositeID, string[]>();
            _serverLog = new LinkedList<ServerLogItem>();

            ControlsUpdatedEventHandler = OnControlsUpdated;
            UpdateAvailableEventHandler = OnUpdateAvailable;
            PinStateInfoUpdatedEventHandler = OnPinStateChanged;
            ServerConnectedEventHandler = OnServerConnectionChanged;
            ServerMessageEventHandler = OnServerMessage;
            PluginManagerEventsHandler = PluginManagerEventsSubscriber;
            SettingsUpdatedEventHandler = ClientSettingsUpdated;
        }

        private ResourceDictionary _currentLanguage;

        private ClientVisualState _clientVisualState => _state;

        private PmControls _pmControls => _controls;

        private XmlConfig _xmlConfig => _settings;

        private ObservableCollection<PluginInfo> _pluginInfos => _pluginsInfo;

        /// <summary>
        /// The texts of the current language.
        /// </summary>
        public ResourceDictionary LanguageSettings => _currentLanguage;

        private Visibility _fileOperationLEDVisibility = Visibility.Hidden;

        /// <summary>
        /// Visibility of the file loading/processing indicator.
        /// </summary>
        public Visibility FileOperationLEDVisibility
        {
            get { return _fileOperationLEDVisibility; }
            set
            {
                _fileOperationLEDVisibility = value;
                RaisePropertyChanged(nameof(FileOperationLEDVisibility));
            }
        }

        public void ShowServerWarning(string message) => ShowWarning(message, "ServerWarningCaption");

        public void ShowClientWarning(string message) => ShowWarning(message, "ClientWarningCaption");

        public void ShowServerError(string message, MessageBoxImage image = MessageBoxImage.Error) => ShowWarning(message, "ServerErrorCaption", image);

        private static void ShowWarning(string message, string captionKey, MessageBoxImage image = MessageBoxImage.Warning)
        {
            PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Warning, captionKey);
            UtilityMethods.RunInDispatcherThread(() => HelperMethods.ShowMessageWindow(message,
                Application.Current.TryFindResource(captionKey) as string, MessageButtons.OK, image), null);
        }

        private bool _isLogsWindowOpen;

        public bool IsLogsWindowOpen
        {
            get { return _isLogsWindowOpen; }
            set
            {
                _isLogsWindowOpen = value;
                RaisePropertyChanged(nameof(IsLogsWindowOpen));
            }
        }

        /// <summary>
        /// Raises the properties mapped to the controls the server updated.
        /// </summary>
        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (var mapping in _topicSignalMappings)
            {
                if (!e.Data.Contains(mapping.Key))
                    continue;
                foreach (var propertyName in mapping.Value)
                    RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// The controls are available while the server is connected; a loaded file is closed when it goes.
        /// </summary>
        private void OnServerConnectionChanged(object sender, EventArgs<bool> e)
        {
            _controls.Available = e.Data;
            if (!e.Data && FileOperations.Instance.FileLoaded)
                MainCore.Instance.CloseCurrentFile();
            RaisePropertyChanged("Connected");
        }

        /// <summary>
        /// Adds a server message to the server logs; errors and warnings are shown too.
        /// </summary>
        private void OnServerMessage(object sender, EventArgs<StrValAction> e)
        {
            if (e.Data.Value == null)
                return;

            lock (_serverLog)
            {
                if (_serverLog.Count >= PMConstants.ServerLogsMaxCount)
                    _serverLog.RemoveFirst();
                _serverLog.AddLast(new ServerLogItem(UtilityMethods.GetCurrentDate(), UtilityMethods.GetCurrentTime(), e.Data.Value));
            }

            if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvErrorID.IndexNumber))
                ShowServerError(e.Data.Value);
            else if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvWarningID.IndexNumber))
                ShowServerWarning(e.Data.Value);
        }

        /// <summary>
        /// Groups the pin lists the server updated (inputs and outputs by pin type, motors by address).
        /// </summary>
        private void OnPinStateChanged(object sender, EventArgs<PinStateUpdated> e)
        {
            if (e.Data.HasFlag(PinStateUpdated.InputPins))
            {
                _groupedInputSignals = GroupedView(InputSignals, "PinType");
                RaisePropertyChanged(nameof(GroupedInputSignals));
            }

            if (e.Data.HasFlag(PinStateUpdated.OutputPins))
            {
                _groupedOutputSignals = GroupedView(OutputSignals, "PinType");
                RaisePropertyChanged(nameof(GroupedOutputSignals));
            }

            if (e.Data.HasFlag(PinStateUpdated.MotorPins))
            {
                _groupedAndSortedMotors = GroupedView(MotorSignals, "Addr");
                RaisePropertyChanged(nameof(GroupedAndSortedMotors));
            }
        }

        private static System.ComponentModel.ICollectionView GroupedView(object source, string property)
        {
            var view = CollectionViewSource.GetDefaultView(source);
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.Add(new PropertyGroupDescription(property));
            return view;
        }

        /// <summary>
        /// Offers the update of this software the server found; a yes starts the updater for the client.
        /// </summary>
        private void OnUpdateAvailable(object sender, EventArgs<SoftwareInfo> e)
        {
            IsUpdateRequested = false;
            if (e.Data == null || !PMConstants.SoftwareName.Equals(e.Data.Name, System.StringComparison.OrdinalIgnoreCase))
                return;

            UtilityMethods.RunInDispatcherThread(() =>
            {
                if (HelperMethods.ShowMessageWindow(_currentLanguage["UpdateAvailableMessage"] as string,
                        _currentLanguage["UpdateAvailableTitle"] as string, MessageButtons.YesNo, MessageBoxImage.Question))
                    OnUpdateConfirmed(PMConstants.StartArgValueClient);
            }, null);
        }

        /// <summary>
        /// Shows the state a plug-in reached in its entry of the plug-ins list.
        /// </summary>
        private void OnPluginStateChanged(IPluginContext pluginContext, PluginActualState state)
        {
            if (pluginContext == null || PluginsInfo == null)
                return;

            foreach (var pi in PluginsInfo)
            {
                if (!pluginContext.Equals(pi))
                    continue;
                pi.ActualState = state;
                if (state == PluginActualState.Activated)
                    pi.IsActive = true;
                else if (state == PluginActualState.Deactivated)
                    pi.IsActive = false;
                pi.IsReallyActive = state != PluginActualState.Deactivated && state != default(PluginActualState) && state != PluginActualState.Failed;
                return;
            }
        }

        /// <summary>
        /// Fills the plug-ins list from the plug-ins the plug-in manager found (with their active state).
        /// </summary>
        private void UpdatePluginInfos(Dictionary<IPluginContext, bool> plugins)
        {
            var infos = new ObservableCollection<PluginInfo>();
            if (plugins != null)
            {
                foreach (var plugin in plugins)
                    infos.Add(new PluginInfo(plugin.Key) { IsActive = plugin.Value });
            }
            PluginsInfo = infos;
            UpdatePluginInfosLanguage();
        }

        /// <summary>
        /// Starts or stops each plug-in as the plug-ins window left it active.
        /// </summary>
        internal void ApplyPluginsState()
        {
            if (PluginsInfo == null)
                return;
            foreach (var plugin in PluginsInfo)
                _pluginManager.ChangePluginState(plugin);
        }

        /// <summary>
        /// Installs a plug-in package (.plug, a zip archive) into the plug-ins folder and looks for plug-ins again.
        /// </summary>
        internal void PluginInstallRequested(string pluginFile)
        {
            var pluginsFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PMConstants.PluginsPath);
            using (var package = ZipFile.Read(pluginFile))
                package.ExtractAll(pluginsFolder, ExtractExistingFileAction.OverwriteSilently);
            UtilityMethods.StartNewTask(() => _pluginManager.LookForPlugins(), null);
        }
    }
}
