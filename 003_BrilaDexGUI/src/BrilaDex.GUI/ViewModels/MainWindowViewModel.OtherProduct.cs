/*
 * Exposes the main window's shared state to the view: software info, language choices, a bounded
 * server log and the plugin list, plus commands that select a text box's contents or run a plugin.
 * Incoming server notifications go through AddServerNotification, which appends to the log under a
 * lock and then raises a message box on the UI thread for error or warning IDs. The constructor
 * calls RefreshPlugins once to build the plugin list from PluginContext.Plugins, merging active
 * flags into existing entries and adding new ones with localized names and descriptions. Work that
 * touches WPF objects is sent to the dispatcher thread, and commands are built on first access and
 * kept in private fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.Abstract;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Abstract;
using NotificationType = BrilaDex.GUI.Shared.Models.NotificationType;
using Notification = BrilaDex.GUI.Models.Notification;
using BrilaDex.GUI.Communication;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Defines properties and command for all children windows
    /// </summary>
    public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        #region Properties

        /// <summary>
        /// Read from ModelLocator.Default on every access instead of being stored in this view
        /// model.
        /// </summary>
        public SoftwareInfo SoftwareInfo
        {
            get
            {
                return ModelLocator.Default.SoftwareInfo;
            }
        }

        /// <summary>
        /// Currently shown window
        /// </summary>
        public string ActiveWindow { get; set; }

        /// <summary>
        /// A linked list lets AddServerNotification drop the oldest entry from the front cheaply;
        /// the setter raises change notification through Set.
        /// </summary>
        public LinkedList<ServerLogItem> ServerLogs
        {
            get
            {
                return serverLogs;
            }
            set
            {
                Set(() => ServerLogs, ref serverLogs, value);
            }
        }

        /// <summary>
        /// Get-only; RefreshPlugins creates the collection on its first run and fills it.
        /// </summary>
        public ObservableCollection<PluginInfo> Plugins
        {
            get
            {
                return plugins;
            }
        }

        public List<PMLanguage> AvailableLanguages
        {
            get
            {
                // A new list is built on each get, with English at index 0 and Japanese at index
                // 1; ActiveLanguage depends on that order.
                var availableLanguages = new List<PMLanguage>();
                availableLanguages.Add(new PMLanguage(ObfuscatedStrings.rl(49734), PMLanguage.English));
                availableLanguages.Add(new PMLanguage(ObfuscatedStrings.rl(49863), PMLanguage.Japanese));
                return availableLanguages;
            }
        }

        public PMLanguage ActiveLanguage
        {
            get
            {
                // Any setting other than PMLanguage.Japanese, including null, falls to the default
                // case and gives English; for example, a value equal to PMLanguage.Japanese
                // returns ElementAt(1).
                string currentLanguage = ProgramSettings.Default.Language;

                switch (currentLanguage)
                {
                    case PMLanguage.Japanese:

                        return AvailableLanguages.ElementAt(1);

                    case PMLanguage.English:
                    default:

                        return AvailableLanguages.ElementAt(0);

                } // switch
            }
        }

        /// <summary>
        /// Selects the whole text of a text box
        /// </summary>
        public RelayCommand<TextBox> SelectTextBoxTextCommand
        {
            get
            {
                // Built once and cached; SelectAll runs on the dispatcher thread because the box
                // is a UI element.
                return _selectTextBoxTextCommand ?? (_selectTextBoxTextCommand = new RelayCommand<TextBox>(box =>
                    UtilityMethods.RunInDispatcherThread(new Action(() => box.SelectAll()), null)));
            }
        }

        /// <summary>
        /// Selects the whole text of a password box
        /// </summary>
        public RelayCommand<PasswordBox> SelectPasswordBoxTextCommand
        {
            get
            {
                return _selectPasswordBoxTextCommand ?? (_selectPasswordBoxTextCommand = new RelayCommand<PasswordBox>(box =>
                    UtilityMethods.RunInDispatcherThread(new Action(() => box.SelectAll()), null)));
            }
        }

        /// <summary>
        /// Executes the selected plugin
        /// </summary>
        public RelayCommand<object> ExecutePluginCommand
        {
            get
            {
                return _executePluginCommand ?? (_executePluginCommand = new RelayCommand<object>(parameter =>
                {
                    // A parameter that is null or not a PluginInfo makes the command do nothing.
                    var source = parameter as PluginInfo;
                    if (source == null)
                    {
                        return;
                    }

                    UtilityMethods.RunInDispatcherThread(new Action(() =>
                    {
                        // CanExecute is read inside the dispatcher action, so its value at the
                        // time the action runs decides whether the plugin executes.
                        if (source.CanExecute)
                        {
                            _serverManager.ExecutePlugin(source);
                        }
                    }), null);
                }));
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Occurs when control texts have to be updated by calling SetText(-1, "Some Text") on PluginContext object
        /// </summary>
        public event ControlsUpdatedEventHandler ControlsUpdated;

        /// <summary>
        /// Occurs when button is clicked in user plugin
        /// </summary>
        public event ControlActionEventHandler ControlActionTriggered;

        #endregion

        #region Private properties

        private LinkedList<ServerLogItem> serverLogs;
        private ObservableCollection<PluginInfo> plugins;
        #endregion

        #region Methods

        /// <summary>
        /// Fills Plugins at construction so bindings see the list from the start.
        /// </summary>
        public MainWindowViewModel()
        {
            // handle plugins
            RefreshPlugins();
        }

        #endregion //Constructors


        #region Private helper methods

        /// <summary>
        /// Adds an incoming notification to server logs
        /// </summary>
        /// <param name="e"></param>
        private void AddServerNotification(EventArgs<StrValAction> e)
        {
            // only update server logs if the value is not null
            if (e.Data.Value == null)
            {
                // A null value adds no log entry and shows no message box.
                return;
            }

            var currentDate = UtilityMethods.GetCurrentDate();
            var currentTime = UtilityMethods.GetCurrentTime();

            // The lock makes the count check, removal and append one step across threads, so the
            // list stays at PMConstants.ServerLogsMaxCount; for example, with a limit of 100 and
            // 100 entries, the oldest is removed before the new one is added, leaving 100.
            lock (serverLogsLock)
            {
                if (ServerLogs.Count >= PMConstants.ServerLogsMaxCount)
                {
                    ServerLogs.RemoveFirst();
                }

                ServerLogs.AddLast(new ServerLogItem(currentDate, currentTime, e.Data.Value));
                // The list is changed in place without calling the setter, so OnServerLogsChanged
                // is raised separately on the dispatcher thread.
                UtilityMethods.RunInDispatcherThread(new Action(OnServerLogsChanged), null);
            }

            // check type of communication
            if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvErrorID.IndexNumber))
            {
                // Error IDs show an error box and return, so the warning check is skipped;
                // Dispatcher.Invoke waits until the dispatcher has run the action.
                Application.Current.Dispatcher.Invoke(new Action(() => ShowServerError(e.Data.Value, MessageBoxImage.Error)));
                return;
            }

            if (e.Data.ControlInfo.IndexNumber.Equals(PMID.SrvWarningID.IndexNumber))
            {
                // Warning IDs are handled only when the notification is not an error.
                Application.Current.Dispatcher.Invoke(new Action(() => ShowServerWarning(e.Data.Value)));
            }
        }

        /// <summary>
        /// Adds a notification to the notifications window
        /// </summary>
        /// <param name="notification"></param>
        private void AddNotification(Notification notification)
        {
            // The NotificationsViewModel is resolved from SimpleIoc and updated on the dispatcher
            // thread.
            UtilityMethods.RunInDispatcherThread(new Action(() =>
                SimpleIoc.Default.GetInstance<NotificationsViewModel>().AddNotification(notification)), null);
        }

        /// <summary>
        /// Updates software information received from the server
        /// </summary>
        /// <param name="e"></param>
        private void OnSoftwareInfoReceived(EventArgs<SoftwareInfo> e)
        {
            // The update is sent to the dispatcher thread because this handler may be called from
            // another thread.
            UtilityMethods.RunInDispatcherThread(new Action(() => UpdateSoftwareInfo(e.Data)), null);
        }

        /// <summary>
        /// Refreshes plugin information
        /// </summary>
        private void RefreshPlugins()
        {
            // Checks through the property but assigns the field, because Plugins has no setter.
            if (Plugins == null)
                plugins = new ObservableCollection<PluginInfo>();

            var currentPlugins = PluginContext.Plugins;
            if (currentPlugins != null)
            {
                foreach (var plugin in currentPlugins)
                {
                    bool itemExists = false;

                    // A linear search over existing entries; a match only updates IsActive, so
                    // running the refresh again does not add duplicates.
                    foreach (var item in Plugins)
                    {
                        if (plugin.Key.Equals(item))
                        {
                            item.IsActive = plugin.Value;
                            itemExists = true;
                            break;
                        }
                    }

                    if (!itemExists)
                    {
                        if (!string.IsNullOrEmpty(plugin.Key.Name))
                        {
                            // The lowercased name, with matches of the rl(49660) pattern removed,
                            // becomes the key part for two resource lookups; if an entry is
                            // missing or not a string, the plugin's own Name or Description is
                            // used.
                            string strToBeInserted = Regex.Replace(plugin.Key.Name.ToLower(), ObfuscatedStrings.rl(49660), string.Empty);

                            plugin.Key.UserFriendlyName = applicationResources[string.Format(ObfuscatedStrings.rl(49668), strToBeInserted)] as string ?? plugin.Key.Name;
                            plugin.Key.UserFriendlyDescription = applicationResources[string.Format(ObfuscatedStrings.rl(49750), strToBeInserted)] as string ?? plugin.Key.Description;
                        }
                        // Every new entry is added, even when its name is empty and no localized
                        // text was set; IsActive comes from the dictionary value.
                        this.Plugins.Add(new PluginInfo(plugin.Key) { IsActive = plugin.Value });
                    }
                } // Plugins.Foreach()
            } // Plugins.Null
        }

        #endregion //Private helper methods

        /// <summary>
        /// Used by ExecutePluginCommand to run the chosen plugin.
        /// </summary>
        private IServerManager _serverManager = null;
        private RelayCommand<ModifyParamInfo> _actionTriggeredCommand = null;
        private RelayCommand<RoutedEventArgs> _refreshPluginsCommand = null;
        private RelayCommand<SelectionChangedEventArgs> _selectionChangedCommand = null;
        /// <summary>
        /// Command fields stay null until their property first creates and caches the command.
        /// </summary>
        private RelayCommand<object> _executePluginCommand = null;
        private RelayCommand<TextBox> _selectTextBoxTextCommand = null;
        private RelayCommand<PasswordBox> _selectPasswordBoxTextCommand = null;
    }
}
