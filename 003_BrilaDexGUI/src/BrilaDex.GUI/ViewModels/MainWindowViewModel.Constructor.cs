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
    /// The MainWindowViewModel constructor (services from SimpleIoc, then MainWindowViewModel.PropertiesAndCommands.cs's InitializeViewModel:
    /// the handlers App.Main and MainCore hook), the names MainWindowViewModel.PluginsAndClosing.cs reads for the fields of
    /// MainWindowViewModel.cs, and the members MainCore, App and the settings/plug-in/notification view models call.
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

            InitializeViewModel();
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

        private bool _isLogsWindowOpen;

        /// <summary>
        /// Adds a server message to the server logs; errors and warnings are shown too.
        /// </summary>
        private void OnServerMessage(object sender, EventArgs<StrValAction> e)
        {
            if (e.Data.Value == null)
                return;

            lock (lockObj)
            {
                if (_serverLog.Count >= PMConstants.ServerLogsMaxCount)
                    _serverLog.RemoveFirst();
                _serverLog.AddLast(new ServerLogItem(UtilityMethods.GetCurrentDate(), UtilityMethods.GetCurrentTime(), e.Data.Value));
            }
            UtilityMethods.RunInDispatcherThread(() => ServerLogsView?.Refresh(), null);

            if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvErrorID.IndexNumber))
                ShowServerError(e.Data.Value);
            else if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvWarningID.IndexNumber))
                ShowServerWarning(e.Data.Value);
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
