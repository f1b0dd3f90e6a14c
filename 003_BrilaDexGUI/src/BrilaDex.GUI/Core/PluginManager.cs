/*
 * Runs the host side of out-of-process plugins. It starts each plugin through a starter
 * executable, passing the plugin path and the plugin service endpoint. It answers events that
 * plugins send through ProcessPluginEvent, and pushes control values, visual state and
 * available-control lists back over each plugin's service callback. All per-plugin data lives in
 * one dictionary keyed by plugin context: process, callback channel, subscriptions, last check-in
 * time and restart attempts. A watchdog sweep, run by a timer and after any callback
 * CommunicationException, kills plugins whose check-in is stale and restarts enabled ones up to a
 * limit. The constructor resolves its collaborators from SimpleIoc; outside design mode it then
 * creates the service and attaches handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.ViewModels;
using CompositeID = BrilaDex.GUI.Shared.Models.CompositeID;
using HostParameter = BrilaDex.GUI.Shared.Enumerations.HostParameter;

namespace BrilaDex.GUI.Core
{
    public partial class PluginManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Public Delegates

        /// <summary>
        /// A delegate property rather than an event; InitializePluginManager adds OnControlsUpdated
        /// to it, so invoking it with a set of changed control IDs forwards their current values to
        /// plugins. It stays null in design mode, where initialization is skipped.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the state of the plugin manager changes.
        /// </summary>
        public event EventHandler<EventArgs<PluginManagerEventContext>> PluginManagerStateChanged;
        /// <summary>
        /// Raises the event synchronously on the caller's thread. That can be the watchdog timer's
        /// thread-pool thread (HandleDisposingThreadsTime raises Failed), so subscribers that touch
        /// WPF elements have to dispatch to the UI thread themselves.
        /// </summary>
        protected void OnPluginManagerStateChanged(PluginManagerEventContext data)
        {
            // Copying the delegate into a local means a handler removed between the null check and
            // the call cannot turn the invocation into a null dereference.
            EventHandler<EventArgs<PluginManagerEventContext>> threadsafeEvent = PluginManagerStateChanged;
            if (threadsafeEvent != null)
                threadsafeEvent(this, new EventArgs<PluginManagerEventContext>(data));
        }

        /// <summary>
        /// Raised by ConfirmControlActionRequest when a plugin asks for an action whose control ID
        /// has no command registered in the keyboard manager, leaving the action to subscribers.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        protected void OnControlActionDone(ControlAction action)
        {
            // Same local-copy pattern as OnPluginManagerStateChanged.
            EventHandler<EventArgs<ControlAction>> threadsafeEvent = ControlActionDone;
            if (threadsafeEvent != null)
                threadsafeEvent(this, new EventArgs<ControlAction>(action));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the get plugins.
        /// </summary>
        /// <example>I use this to get the plugins.</example>
        public Dictionary<IPluginContext, PluginStateData> PluginsAvailable
        {
            // Returns the same dictionary instance as _pluginState, so the setter replaces the map
            // that every lookup and sweep in this class uses.
            get { return _pluginState; }
            set { _pluginState = value; }
        }

        /// <summary>
        /// Set to true by UpdatePluginsActivityState; nothing in this class sets it back to false.
        /// </summary>
        private bool _pluginsUpdated;
        /// <summary>
        /// Gets or sets a value indicating whether [get plugins updated].
        /// </summary>
        /// <value><c>true</c> if [get plugins updated]; otherwise, <c>false</c>.</value>
        /// <example>Got get plugins updated.</example>
        public bool PluginsUpdated
        {
            get { return _pluginsUpdated; }
            set { _pluginsUpdated = value; }
        }

        /// <summary>
        /// Gets the plugin controls registered.
        /// </summary>
        /// <value>The plugin controls registered.</value>
        /// <example>I use this to get the plugin controls registered.</example>
        public Dictionary<CompositeID, ControlActionData> PluginControls
        {
            // Exposes _plugInControls, which the constructor creates empty; no method in this
            // class reads or fills it.
            get { return _plugInControls; }
            set { _plugInControls = value; }
        }


        #endregion

        #region Private Members

        /// <summary>
        /// The _plugin folder
        /// </summary>
        private string _pluginFolder;
        /// <summary>
        /// The _client localization manager
        /// </summary>
        private LocalizationManager _clientLocalizationManager;
        /// <summary>
        /// The _view model locator
        /// </summary>
        private PmControls _viewModelLocator;
        /// <summary>
        /// The _shared state
        /// </summary>
        private SharedVisualState _sharedState;
        /// <summary>
        /// The _client state
        /// </summary>
        private ClientVisualState _clientState;
        /// <summary>
        /// The _plugin theme
        /// </summary>
        private ResourceDictionary _pluginTheme;
        /// <summary>
        /// The _plugin state
        /// </summary>
        private Dictionary<IPluginContext, PluginStateData> _pluginState = null;
        /// <summary>
        /// The _disposing threads flag timer
        /// </summary>
        private WatchdogTimerContext _disposingThreadsFlagTimer;
        /// <summary>
        /// The _plugin service
        /// </summary>
        private PluginService _pluginService;
        /// <summary>
        /// The _plugin controls
        /// </summary>
        private Dictionary<CompositeID, ControlActionData> _plugInControls;
        /// <summary>
        /// The _keyboard manager
        /// </summary>
        private KeyboardManager _keyboardManager;
        /// <summary>
        /// Guards the plugin loops in OnControlsUpdated, SubscribePluginToControls and
        /// HandleDisposingThreadsTime. Because C# lock is re-entrant on the same thread, the sweep
        /// can be triggered from inside the first two without deadlocking.
        /// </summary>
        private object _syncLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginManager" /> class.
        /// </summary>
        /// <example>I use this to initialize a new instance of the <see cref="PluginManager" /> class.</example>
        public PluginManager()
        {
            // Stays empty until LookForPlugins finds the shared module and builds the plugins
            // path.
            _pluginFolder = string.Empty;
            _clientLocalizationManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
            _viewModelLocator = SimpleIoc.Default.GetInstance<PmControls>();
            _sharedState = SimpleIoc.Default.GetInstance<SharedVisualState>();
            _clientState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _pluginState = new Dictionary<IPluginContext, PluginStateData>();
            _disposingThreadsFlagTimer = new WatchdogTimerContext();
            _plugInControls = new Dictionary<CompositeID, ControlActionData>();
            _keyboardManager = SimpleIoc.Default.GetInstance<KeyboardManager>();

            // In the designer the IoC dependencies are resolved, but no PluginService is created
            // and no handlers are attached, so _pluginService and ControlsUpdatedEventHandler stay
            // null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            InitializePluginManager();
        }
        #endregion

        private void InitializePluginManager()
        {
            // Reads the localization manager's current resource dictionary once, at
            // initialization.
            _pluginTheme = _clientLocalizationManager.CurrentDictionary;

            // StartPluginProcess passes _pluginService.ActualEndpointAddress to each plugin on its
            // command line, so the service has to exist before any plugin is started.
            _pluginService = new PluginService(this);

            // Shared visual state changes are translated into host parameters and pushed to
            // plugins by PlugInView_OnPropertyChanged.
            _sharedState.PropertyChanged += PlugInView_OnPropertyChanged;
            ControlsUpdatedEventHandler += OnControlsUpdated;
        }

        /// <summary>
        /// Maps a changed shared-state property to a host parameter kind. Example: a TableDevices
        /// change yields DeviceParameter, so every plugin gets device visual state and a fresh
        /// available-controls list; any other property leaves None and nothing is sent.
        /// </summary>
        private void PlugInView_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var parameter = HostParameter.None;
            var name = (string)e.PropertyName;
            if (name == _sharedState.GetPropertyName(f => f.CurrentHostParameter))
            {
                parameter = HostParameter.CurrentHostParameter;
            }
            else if (name == _sharedState.GetPropertyName(f => f.TableDevices))
            {
                parameter = HostParameter.DeviceParameter;
            }
            else if (name == _sharedState.GetPropertyName(f => f.TablePlugins))
            {
                parameter = HostParameter.PluginParameter;
            }

            if (parameter != HostParameter.None)
                UpdateAllPluginsCurrentHostParameter(parameter);
        }

        /// <summary>
        /// Forwards the changed IDs to every known plugin under _syncLock, so
        /// SubscribePluginToControls cannot rewrite a plugin's subscription sets mid-loop. The IDs
        /// are not filtered against each plugin's subscribed sets here or in
        /// UpdatePlugInControlState; subscriptions decide only whether a plugin receives anything
        /// at all.
        /// </summary>
        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> data)
        {
            if (PluginsAvailable.Count > 0)
            {
                lock (_syncLock)
                {
                    foreach (PluginStateData pluginData in PluginsAvailable.Values)
                    {
                        UpdatePlugInControlState(pluginData, data.Data);
                    }
                }
            }
        }

        #region Methods for sending information to the plugin

        /// <summary>
        /// Reads the current value of each given control from PmControls and sends all of them in
        /// one ControlChange package. It returns silently when the plugin data, callback,
        /// subscription set or ID list is null.
        /// </summary>
        private void UpdatePlugInControlState(PluginStateData pluginData, IEnumerable<CompositeID> updatedControlsIDs)
        {

            if (pluginData == null) return;

            if (pluginData.ServiceCallback == null) return;

            if (pluginData.SubscribedControls == null) return;

            if (updatedControlsIDs == null) return;

            // A plugin with no subscribed controls of either kind receives nothing.
            if (pluginData.SubscribedControls.Count == 0 &&
                (pluginData.SubscribedStringControls == null || pluginData.SubscribedStringControls.Count == 0)) return;

            // The list names are crossed: updatedControlsState collects StringControlState for
            // String-type controls, while stringControlState collects ControlState for all other
            // types. The package constructor takes the non-string array first.
            var updatedControlsState = new List<StringControlState>();
            var stringControlState = new List<ControlState>();
            // Example: IDs {A of type String, B of another type} give one StringControlState
            // holding A's string value and one ControlState holding B's value.
            foreach (var updatedControlID in updatedControlsIDs)
            {
                if (updatedControlID.ControlType == PMControlType.String)
                {
                    updatedControlsState.Add(new StringControlState(updatedControlID,
                        _viewModelLocator.GetStringValue(updatedControlID)));
                }
                else
                {
                    stringControlState.Add(new ControlState(updatedControlID, _viewModelLocator.GetValue(updatedControlID)));
                }
            }

            // On CommunicationException the channel is treated as gone and the whole watchdog
            // sweep runs, which kills and may restart every plugin whose check-in is stale, not
            // just this one. Other exceptions are logged as critical.
            try
            {
                pluginData.ServiceCallback.UpdateHostInfo(new HostInfoContext(HostInfoType.ControlChange, new ControlStatePackage(stringControlState.ToArray(), updatedControlsState.ToArray())));
            }
            catch (CommunicationException)
            {
                HandleDisposingThreadsTime(null);
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
            }
        }

        /// <summary>
        /// Resolves the directory of the executing assembly and requires the shared module file
        /// beside it. If the file is absent, it returns with _pluginFolder still empty. Otherwise
        /// it loads the module, builds the plugins subfolder path and scans it. Critical exceptions
        /// are rethrown; any other failure, including an invalid assembly, is logged and ends the
        /// scan.
        /// </summary>
        public void LookForPlugins()
        {
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = Path.Combine(directory, PMConstants.SharedModuleName + PMConstants.DefaultLibraryExtension);

            if (!File.Exists(path))
                return;
            try
            {
                Assembly.LoadFrom(path);
                _pluginFolder = Path.Combine(@directory, PMConstants.PluginsPath);
                PMExceptionHandler.LogMessage("Looking for plugins on thread " + Thread.CurrentThread.ManagedThreadId,
                    PMExceptionHandler.Level.Info, "");
                LookForPlugins(_pluginFolder);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
            }
        }

        /// <summary>
        /// Resolves the sending plugin by GUID and version and dispatches on the event type. An
        /// unknown plugin, None and unrecognized types return false. RequestControlsSubscription
        /// also returns false even though it is handled, and every other handled type returns true.
        /// </summary>
        internal bool ProcessPluginEvent(PluginEventContext c)
        {
            // Every event from a known plugin, CheckIn included, refreshes LastCheckInTime inside
            // GetPluginContext; that timestamp is what keeps the watchdog from killing the plugin.
            IPluginContext pluginContext = GetPluginContext(c);
            if (pluginContext == null)
                return false;

            switch (c.PluginState.PluginEvent)
            {
                case PluginEventType.None:
                    return false;
                case PluginEventType.Connection:
                    // OperationContext.Current is non-null only while a WCF operation is
                    // executing, so a Connection event has to be processed on the service call's
                    // thread for the callback channel to be captured.
                    IPluginManagerCallback callback =
                        OperationContext.Current.GetCallbackChannel<IPluginManagerCallback>();
                    return ConfirmPluginConnection(pluginContext, callback);
                case PluginEventType.Executed:
                    return ConfirmProperExecutingFrom(pluginContext);
                case PluginEventType.Deactivated:
                    return ConfirmProperDeactivationFrom(pluginContext);
                case PluginEventType.Activated:
                    return ConfirmProperActivationFrom(pluginContext);
                case PluginEventType.ActionRequest:
                    // The as-casts yield null when the payload has another type; the two request
                    // handlers below substitute defaults for null payloads.
                    return ConfirmControlActionRequest(pluginContext, c.PluginState.Payload as ControlAction);
                case PluginEventType.ControlsAvailableRequest:
                    return ConfirmePluginControlsAvailableDetailsRequest(pluginContext, c.PluginState.Payload as PluginAvailableControlsRequest);
                case PluginEventType.RequestControlsSubscription:
                    return ConfirmePluginControlsSubscriptionRequest(pluginContext, c.PluginState.Payload as ControlsSubscriptionPackage);
                case PluginEventType.CheckIn:
                    return ConfirmPluginCheckIn(pluginContext);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A missing payload is replaced by a package built from a null ID array, so
        /// SubscribePluginToControls receives a non-null package on both paths. This handler
        /// returns false even after subscribing.
        /// </summary>
        private bool ConfirmePluginControlsSubscriptionRequest(IPluginContext plugInContext,
            ControlsSubscriptionPackage plugInControlsSubscriptionRequest)
        {
            if (plugInContext == null)
                return false;

            if (plugInControlsSubscriptionRequest == null)
                plugInControlsSubscriptionRequest = new ControlsSubscriptionPackage((CompositeID[])null);

            SubscribePluginToControls(plugInContext, plugInControlsSubscriptionRequest);
            return false;
        }

        /// <summary>
        /// A missing filter becomes Any control type and Any module, so a plugin that sends no
        /// filter is offered every main control.
        /// </summary>
        private bool ConfirmePluginControlsAvailableDetailsRequest(IPluginContext plugInContext,
            PluginAvailableControlsRequest plugInControlsAvailabilityRequest)
        {
            if (plugInContext == null)
                return false;

            if (plugInControlsAvailabilityRequest == null)
                plugInControlsAvailabilityRequest = new PluginAvailableControlsRequest(PMControlType.Any, ModuleType.Any);

            SendAvailableControls(plugInContext, plugInControlsAvailabilityRequest);
            return true;
        }

        /// <summary>
        /// Returns true on every path; the liveness effect of a check-in comes from the timestamp
        /// that GetPluginContext already set.
        /// </summary>
        private bool ConfirmPluginCheckIn(IPluginContext plugInContext)
        {
            PluginStateData pluginData = null;
            if (!PluginsAvailable.TryGetValue(plugInContext, out pluginData))
                return true;

            if (pluginData == null)
                return true;

            if (pluginData.StarterProcess == null)
                return true;

            var hasExited = pluginData.StarterProcess.HasExited;
            return true;
        }

        /// <summary>
        /// If the requested control ID maps to a registered keyboard command, that command is
        /// executed with a null parameter. Otherwise ControlActionDone is raised for other
        /// handlers. Both outcomes return true.
        /// </summary>
        private bool ConfirmControlActionRequest(IPluginContext c, ControlAction controlAction)
        {
            ICommand commandRef=null;

            if (!_keyboardManager.RegisteredCommands.TryGetValue(controlAction.ControlID, out commandRef))
            {
                OnControlActionDone(controlAction);
                return true;
            }

            commandRef.Execute(null);

            return true;
        }

        /// <summary>
        /// For every plugin, sends the visual state for the given parameter. Then, if the plugin
        /// has asked for available controls before, it re-sends that list using the filter the
        /// plugin last supplied.
        /// </summary>
        private void UpdateAllPluginsCurrentHostParameter(HostParameter parameter)
        {
            if (_pluginState == null)
                return;

            foreach (var plugInDirectory in _pluginState)
            {
                UpdateHostVisualState(plugInDirectory.Key, parameter);

                if (plugInDirectory.Value.ControlsAvailableRequested == null)
                    continue;

                SendAvailableControls(plugInDirectory.Key, plugInDirectory.Value.ControlsAvailableRequested);
            }
        }

        /// <summary>
        /// Builds the visual-state parameters for the given kind from ClientVisualState and pushes
        /// them, skipping unknown or unconnected plugins. ConfirmPluginConnection calls it with
        /// All, so a newly connected plugin receives full state. Only CommunicationException is
        /// caught here; other exceptions reach the caller.
        /// </summary>
        private void UpdateHostVisualState(IPluginContext plugInContext, HostParameter parameter)
        {
            if (PluginsAvailable == null) return;

            PluginStateData plugInData;
            if (!PluginsAvailable.TryGetValue(plugInContext, out plugInData))
                return;

            if (plugInData.ServiceCallback == null) return;

            var visualStatePackage = new VisualStatePackage(_clientState.GetVisualStateParameters(parameter));
            try
            {
                plugInData.ServiceCallback.UpdateHostInfo(new HostInfoContext(HostInfoType.VisualStateUpdate, visualStatePackage));
            }
            catch (CommunicationException)
            {
                HandleDisposingThreadsTime(null);
            }

        }

        /// <summary>
        /// Replaces rather than merges a plugin's subscriptions: both sets are created or cleared
        /// first. An empty ID list subscribes the plugin to every main control matching the filter
        /// from its last available-controls request (Any/Any if none). Otherwise the listed IDs are
        /// sorted into the string and non-string sets. Current values are sent immediately in both
        /// cases.
        /// </summary>
        private void SubscribePluginToControls(IPluginContext plugInContext,
            ControlsSubscriptionPackage plugInControlsSubscriptionRequest)
        {
            lock (_syncLock)
            {
                PluginStateData pluginData = null;
                if (_pluginState != null && _pluginState.TryGetValue(plugInContext, out pluginData))
                {
                    if (pluginData.ServiceCallback != null)
                    {
                        if (pluginData.SubscribedControls == null)
                            pluginData.SubscribedControls = new HashSet<CompositeID>();
                        else
                            pluginData.SubscribedControls.Clear();

                        if (pluginData.SubscribedStringControls == null)
                            pluginData.SubscribedStringControls = new HashSet<CompositeID>();
                        else
                            pluginData.SubscribedStringControls.Clear();

                        PMControlType controlTypeNeeded = PMControlType.Any;
                        ModuleType moduleNeeded = ModuleType.Any;
                        if (pluginData.ControlsAvailableRequested != null)
                        {
                            controlTypeNeeded = pluginData.ControlsAvailableRequested.ControlTypeNeeded;
                            moduleNeeded = pluginData.ControlsAvailableRequested.ModuleNeeded;
                        }

                        // Example: a plugin that asked for available controls with a given type
                        // and module, then sends an empty subscription, is subscribed to exactly
                        // the controls it was shown.
                        IEnumerable<ControlActionData> order = _viewModelLocator.GetControlsAvailableData(
                            ControlActionFilter.OnlyMainControlFromGroups, controlTypeNeeded, moduleNeeded);
                        if (plugInControlsSubscriptionRequest.Data.Length == 0)
                        {
                            foreach (var controlActionData in order)
                            {
                                if (controlActionData.ID.ControlType == PMControlType.String)
                                    pluginData.SubscribedStringControls.Add(controlActionData.ID);
                                else
                                    pluginData.SubscribedControls.Add(controlActionData.ID);
                            }

                            // Sends the current values right after subscribing, so the plugin does
                            // not have to wait for the next change to learn them.
                            var enumerable = order.Select(x => x.ID);
                            UpdatePlugInControlState(pluginData, enumerable);
                        }
                        else
                        {
                            foreach (var compositeID in plugInControlsSubscriptionRequest.Data)
                            {
                                if (compositeID.ControlType == PMControlType.String)
                                    pluginData.SubscribedStringControls.Add(compositeID);
                                else
                                    pluginData.SubscribedControls.Add(compositeID);
                            }

                            // Values are sent for the IDs exactly as the plugin listed them,
                            // without checking them against the available controls.
                            UpdatePlugInControlState(pluginData, plugInControlsSubscriptionRequest.Data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list of main controls matching the request's type and module filter and sends
        /// it as AvailableControls. Unknown or unconnected plugins are skipped.
        /// </summary>
        private void SendAvailableControls(IPluginContext plugInContext,
            PluginAvailableControlsRequest plugInControlsAvailabilityRequest)
        {
            PluginStateData pluginData = null;
            if (_pluginState == null)
            {
                return;
            }

            if (!_pluginState.TryGetValue(plugInContext, out pluginData))
            {
                return;
            }

            if (pluginData.ServiceCallback == null)
            {
                return;
            }

            var plugInControlsAvailabilityInfoData =
                new ControlActionsPackage(
                    (_viewModelLocator.GetControlsAvailableData(ControlActionFilter.OnlyMainControlFromGroups,
                            plugInControlsAvailabilityRequest.ControlTypeNeeded,
                            plugInControlsAvailabilityRequest.ModuleNeeded)).ToArray());

            // The request is stored before sending, so even if the send fails, later
            // host-parameter updates and empty subscriptions reuse this filter.
            pluginData.ControlsAvailableRequested = plugInControlsAvailabilityRequest;

            try
            {
                pluginData.ServiceCallback.UpdateHostInfo(new HostInfoContext(HostInfoType.AvailableControls, plugInControlsAvailabilityInfoData));
            }
            catch (CommunicationException)
            {
                HandleDisposingThreadsTime(null);
            }
        }

        /// <summary>
        /// Matches on UniqueID and Version, both compared ordinally and case-insensitively, and
        /// stamps LastCheckInTime on the first match. Example: the same GUID with version 1.1
        /// against a registered 1.0 finds no match, so ProcessPluginEvent returns false. The loop
        /// runs without _syncLock.
        /// </summary>
        private IPluginContext GetPluginContext(PluginEventContext data)
        {
           
                foreach (var plugin in _pluginState)
                {
                    if (!plugin.Key.UniqueID.Equals(data.PluginGUID, StringComparison.OrdinalIgnoreCase))
                        continue;
                    else if (!plugin.Key.Version.Equals(data.PluginVersion, StringComparison.OrdinalIgnoreCase))
                        continue;

                    plugin.Value.LastCheckInTime = DateTime.Now;
                    return plugin.Key;
                }
            

            return null;
        }

        /// <summary>
        /// Stores the caller's callback channel and resets RestartAttempts, so a plugin that
        /// reconnects after watchdog restarts gets its full allowance back. It then sends full
        /// visual state, logs, and reports Activated. For an unknown context nothing is stored and
        /// no state is sent, but Activated is still raised and true returned.
        /// </summary>
        private bool ConfirmPluginConnection(IPluginContext plugInContext,
            IPluginManagerCallback pluginManagerServiceCallback)
        {
            PluginStateData pluginStateData = null;
           
                if (_pluginState.TryGetValue(plugInContext, out pluginStateData))
                {
                    pluginStateData.ServiceCallback = pluginManagerServiceCallback;
                    //Reset if the number of attempts was ever set
                    _pluginState[plugInContext].RestartAttempts = 0;
                }

            UpdateHostVisualState(plugInContext, HostParameter.All);

            PMExceptionHandler.LogMessage(string.Format("Plugin callback is not registered: {0}", plugInContext.Name), PMExceptionHandler.Level.Warning,
                PMConstants.PluginManagerLabel);

            OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugInContext,
                    PluginActualState.Activated));

            return true;
        }

        #endregion
        #region Methods for sending information to the host

        /// <summary>
        /// If the plugin has a starter process, its main window is brought to the foreground after
        /// a 100 ms sleep that blocks the calling thread. MainWindowHandle is IntPtr.Zero when the
        /// process has no main window. Executed is reported in every case.
        /// </summary>
        private bool ConfirmProperExecutingFrom(IPluginContext plugInContext)
        {
            PluginStateData pluginData = null;
            if (PluginsAvailable.TryGetValue(plugInContext, out pluginData) && pluginData.StarterProcess != null)
            {
                IntPtr windowHandle = pluginData.StarterProcess.MainWindowHandle;
                Thread.Sleep(100);
                UtilityMethods.SetForegroundWindow(windowHandle);
            }

            PMExceptionHandler.LogMessage(string.Format("Plugin executed: {0}", plugInContext.Name), PMExceptionHandler.Level.Warning,
                PMConstants.PluginManagerLabel);

            OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugInContext,
                    PluginActualState.Executed));
            return true;
        }

        /// <summary>
        /// Returns true without changing state; the Activated state is reported from
        /// ConfirmPluginConnection.
        /// </summary>
        private bool ConfirmProperActivationFrom(IPluginContext plugInContext)
        {
            return true;
        }

        /// <summary>
        /// When a plugin reports it has deactivated, its local process is killed and its callback
        /// cleared, then Deactivated is raised. A non-critical failure is logged and reported as
        /// Failed instead. It returns true either way.
        /// </summary>
        private bool ConfirmProperDeactivationFrom(IPluginContext plugInContext)
        {
            try
            {
                KillPluginProcess(plugInContext);

                PMExceptionHandler.LogMessage(string.Format("Plugin deactivated: {0}", plugInContext.Name), PMExceptionHandler.Level.Warning,
                    PMConstants.PluginManagerLabel);

                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugInContext,
                        PluginActualState.Deactivated));
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugInContext,
                        PluginActualState.Failed));
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Runs both as the watchdog timer callback, whose state argument is ignored, and after
        /// callback CommunicationExceptions. A plugin is stale when it has a starter process and
        /// its last check-in is more than SharedConstants.HostPollInterval milliseconds old. Stale
        /// plugins are killed and reported Failed; those still enabled in settings are restarted
        /// until RestartAttempts reaches PMConstants.MaxPluginRestartAttempts, and then disabled.
        /// </summary>
        private void HandleDisposingThreadsTime(object state)
        {
            lock (_syncLock)
            {
                foreach (var plugin in _pluginState)
                {
                    // Plugins without a process are not checked, so one that was killed and not
                    // restarted, or whose restart returned null, is left alone by later sweeps.
                    if (plugin.Value.StarterProcess == null)
                        continue;

                    var now = DateTime.Now;
                    // KillPluginProcess sets LastCheckInTime to DateTime.MinValue, so a restarted
                    // plugin looks stale at the next sweep unless it sends some event in the
                    // meantime.
                    var timeDifference = now.Subtract(plugin.Value.LastCheckInTime);

                    // The comparison is strict: a difference exactly equal to the poll interval
                    // still counts as fresh.
                    if (!(timeDifference.TotalMilliseconds > SharedConstants.HostPollInterval)) continue;

                    KillPluginProcess(plugin.Key);

                    OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugin.Key,
                            PluginActualState.Failed));

                    bool isEnabled = false;
                    // A plugin with no settings entry, or one marked false, stays killed and is
                    // not restarted.
                    if (!(_viewModelLocator.ClientSettings.Plugins.PluginsActivity.TryGetValue(plugin.Key, out isEnabled) && isEnabled))
                        continue;

                    //Even if the plugin is missing CheckIn pings, we shouldn't 
                    //  keep restarting the plugin process forever.
                    //  Therefore, there is a maximum number of restart attempts,
                    //  after which the plugin is disabled.
                    if (_pluginState[plugin.Key].RestartAttempts >= PMConstants.MaxPluginRestartAttempts)
                    {
                        // Resetting the counter when disabling means that if the plugin is enabled
                        // again later, it starts with a full set of restart attempts.
                        _pluginState[plugin.Key].RestartAttempts = 0;
                        _viewModelLocator.ClientSettings.Plugins.PluginsActivity[plugin.Key] = false;
                        continue;
                    }

                    _pluginState[plugin.Key].RestartAttempts++;
                    // StartPluginProcess returns null if the plugin file is missing or the start
                    // fails; the plugin then has no process and later sweeps skip it.
                    _pluginState[plugin.Key].StarterProcess = StartPluginProcess(plugin.Key);
                }
            }
        }

        /// <summary>
        /// Clears the callback first, so host pushes skip this plugin from now on, and resets the
        /// check-in time to MinValue. Then it kills the starter process if it is still running and
        /// drops the reference. An unknown context is ignored.
        /// </summary>
        private void KillPluginProcess(IPluginContext plugIn)
        {
            PluginStateData pluginStateData = null;
            if (!_pluginState.TryGetValue(plugIn, out pluginStateData))
                return;

            pluginStateData.ServiceCallback = null;
            pluginStateData.LastCheckInTime = DateTime.MinValue;

            if (pluginStateData.StarterProcess == null)
                return;

            // Process.Kill throws InvalidOperationException on a process that has already exited,
            // hence the HasExited check.
            if (!pluginStateData.StarterProcess.HasExited)
                pluginStateData.StarterProcess.Kill();

            pluginStateData.StarterProcess = null;
        }

        private void StartWatchdogTimer()
        {
            // The timer fires HandleDisposingThreadsTime on thread-pool threads, first after
            // PluginWatchdogTimeOut milliseconds and then every PluginWatchdogTimeOut
            // milliseconds.
            _disposingThreadsFlagTimer.Timer = new Timer(HandleDisposingThreadsTime, _disposingThreadsFlagTimer.State,
                PMConstants.PluginWatchdogTimeOut, PMConstants.PluginWatchdogTimeOut);
        }

        private void StopWatchdogTimer()
        {
            // Disposing and nulling the timer makes a second stop call a no-op.
            if (_disposingThreadsFlagTimer.Timer == null)
                return;

            _disposingThreadsFlagTimer.Timer.Dispose();
            _disposingThreadsFlagTimer.Timer = null;
        }

        /// <summary>
        /// Activates or deactivates the plugin described by the given info.
        /// </summary>
        /// <param name="plugInfo">The plugin info.</param>
        public void ChangePluginState(PluginInfo plugInfo)
        {
            // Matches plugins by UniqueID only, unlike GetPluginContext, which also compares the
            // version. Only the first match is handled: the method returns right after updating
            // settings.
            if (plugInfo == null)
                return;

            foreach (IPluginContext plugInDirectory in PluginsAvailable.Keys)
            {
                if (!plugInDirectory.UniqueID.Equals(plugInfo.UniqueID))
                    continue;

                // Activation starts a new starter process and stores it in place of any earlier
                // one.
                if (plugInfo.IsActive)
                {
                    PluginStateData pluginStateData = null;
                    if (_pluginState.TryGetValue(plugInDirectory, out pluginStateData))
                        pluginStateData.StarterProcess = StartPluginProcess(plugInDirectory);
                }
                else if (PluginsAvailable[plugInDirectory].StarterProcess != null)
                {
                    // Deactivation here only asks the plugin to deactivate over its callback. The
                    // process is killed later, when the plugin reports Deactivated and
                    // ConfirmProperDeactivationFrom runs.
                    ClosePluginProcess(plugInDirectory);
                }

                try
                {
                    // The requested activity is written to client settings even if the start or
                    // close did not succeed. A failure while writing is swallowed.
                    _viewModelLocator.ClientSettings.Plugins.PluginsActivity[plugInDirectory] = plugInfo.IsActive;
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the plugin process.
        /// </summary>
        /// <param name="plugIn">The plug in.</param>
        /// <returns>Process.</returns>
        /// <example>This sample shows how to call the <see cref="StartPluginProcess" /> method.
        /// <code>
        /// class TestClass
        /// {
        ///     static int Main()
        ///     {
        ///         StartPluginProcess(plugIn);
        ///         return 0;
        ///     }
        /// }
        /// </code>
        /// </example>
        private Process StartPluginProcess(IPluginContext plugIn)
        {
            // Without the plugin file, null is returned and no Activating state is raised.
            if (!File.Exists(plugIn.FilePath))
                return null;
            try
            {
                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugIn, 
                    PluginActualState.Activating));
                // The command line carries two name/value pairs built from the shared templates:
                // the plugin file path and the live endpoint address of the plugin service.
                var arguments = string.Concat(string.Format(SharedConstants.ArgTemplate, SharedConstants.PluginPathArg),
                                string.Format(SharedConstants.ArgValueTemplate, plugIn.FilePath),
                                string.Format(SharedConstants.ArgTemplate, SharedConstants.EndpointArg),
                                string.Format(SharedConstants.ArgValueTemplate, _pluginService.ActualEndpointAddress));

                // The starter executable is looked up in the plugins folder taken from the
                // plugin's own path: the path is cut just after the first occurrence of
                // SharedConstants.PluginsFolder, then combined with
                // SharedConstants.PluginStarterName.
                return System.Diagnostics.Process.Start(Path.Combine(plugIn.FilePath.Substring(0, plugIn.FilePath.IndexOf(SharedConstants.PluginsFolder) + SharedConstants.PluginsFolder.Length), SharedConstants.PluginStarterName), arguments);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, "");
            }
            return null;
        }

        /// <summary>
        /// Asks the plugin to deactivate.
        /// </summary>
        /// <param name="plugIn">The plug in.</param>
        private bool ClosePluginProcess(IPluginContext plugIn)
        {
            try
            {
                // Deactivating is raised before the lookup, so it is reported even for unknown or
                // unconnected plugins, where the method then returns false.
                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugIn, PluginActualState.Deactivating));

                PluginStateData pluginStateData = null;
                if (!_pluginState.TryGetValue(plugIn, out pluginStateData))
                    return false;

                if (pluginStateData.ServiceCallback == null)
                    return false;

                // True means the Deactivate request was sent, not that the plugin has stopped.
                pluginStateData.ServiceCallback.Deactivate();

                return true;
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                // A CommunicationException here returns false quietly, without triggering the
                // watchdog sweep.
                if (ex is CommunicationException)
                    return false;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, PMConstants.PluginManagerLabel);
                return false;
            }
        }

        /// <summary>
        /// Alerts the plugin to execute
        /// </summary>
        /// <param name="plugInfo">The plugin info.</param>
        /// <example>This sample shows how to call the <see cref="ExecutePlugin" /> method.
        /// <code>
        /// class TestClass
        /// {
        ///     static int Main()
        ///     {
        ///         ExecutePlugin(plugInfo);
        ///         return 0;
        ///     }
        /// }
        /// </code>
        /// </example>
        public void ExecutePlugin(PluginInfo plugInfo)
        {
            // Finds the first registered context equal to the given info, using the key type's own
            // Equals, and asks that plugin to execute; with no match, nothing happens.
            if (plugInfo==null)
                return;

            foreach (IPluginContext plugInDirectory in PluginsAvailable.Keys)
            {
                if (!plugInDirectory.Equals((IPluginContext)plugInfo))
                    continue;
                ExecutePluginAssembly(plugInDirectory);
                break;
            }
        }

        /// <summary>
        /// Called this to execute to tell the plugin to execute an assembly.
        /// </summary>
        /// <param name="plugIn">The plug in.</param>
        /// <example>This sample shows how to call the <see cref="ExecutePluginAssembly" /> method.
        /// <code>
        /// class TestClass
        /// {
        ///     static int Main()
        ///     {
        ///         ExecutePluginAssembly(plugIn);
        ///         return 0;
        ///     }
        /// }
        /// </code>
        /// </example>
        private bool ExecutePluginAssembly(IPluginContext plugIn)
        {
            try
            {
                // Executing is raised before the plugin lookup. The Executed state arrives later,
                // when the plugin sends its Executed event.
                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginStateChanged, plugIn, 
                    PluginActualState.Executing));
                PluginStateData pluginStateData = null;
                if (!_pluginState.TryGetValue(plugIn, out pluginStateData))
                    return false;

                // Returns false when the plugin is unknown, has no callback yet, or the call fails
                // with a CommunicationException; other non-critical errors are logged first.
                if (pluginStateData.ServiceCallback != null)
                {
                    pluginStateData.ServiceCallback.Execute(null);
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;

                if (ex is CommunicationException)

                    return false;

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, PMConstants.PluginManagerLabel);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Scans every settings entry with the same UniqueID, and the last match wins because the
        /// loop never breaks. Example: entries marked true and then false for one UniqueID give
        /// false. With no match, or after a logged non-critical error, the value found so far
        /// (false initially) is returned.
        /// </summary>
        private bool PluginHasBeenEnabled(IPluginContext plugin)
        {
            var isActive = false;

            try
            {
                foreach (var pluginActivity in _viewModelLocator.ClientSettings.Plugins.PluginsActivity)
                {
                    if (!plugin.UniqueID.Equals(pluginActivity.Key.UniqueID)) continue;
                    isActive = pluginActivity.Value;
                }
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, PMConstants.PluginManagerLabel);
            }
        
            return isActive;
        }

        #region PlugIn Update Management
        /// <summary>
        /// Updates the plugins activity state.
        /// </summary>
        /// <example>This sample shows how to call the <see cref="UpdatePluginsActivityState" /> method.
        /// <code>
        /// class TestClass
        /// {
        ///     static int Main()
        ///     {
        ///         UpdatePluginsActivityState();
        ///         return 0;
        ///     }
        /// }
        /// </code>
        /// </example>
        /// 
        public void UpdatePluginsActivityState()
        {
            try
            {
                // Builds one PluginInfo per known plugin with its enabled flag from settings, then
                // raises PluginsAvailable with a null plugin context and that list. No processes
                // are started or stopped here.
                var pluginStates = new List<PluginInfo>();
                foreach (var plugin in PluginsAvailable.Keys)
                {
                    var pluginContext = new PluginInfo(plugin) {IsActive = PluginHasBeenEnabled(plugin)};
                    pluginStates.Add(pluginContext);
                }

                PluginsUpdated = true;
                _clientState.PluginsAvailable = true;
                OnPluginManagerStateChanged(new PluginManagerEventContext(PluginManagerEventType.PluginsAvailable, null,
                    pluginStates));
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, PMConstants.PluginManagerLabel);
            }
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Asks each plugin to deactivate over its callback, then, in the finally block, kills
        /// starter processes by name whether or not those requests succeeded. The keys are copied
        /// to a list first so the loop does not enumerate the dictionary itself.
        /// </summary>
        internal void Dispose()
        {
            try
            {
                if (_pluginState != null)
                {
                    if (_pluginState.Count > 0)
                    {
                        var tmpList = new List<IPluginContext>();
                        tmpList.AddRange(_pluginState.Keys.ToList());

                        foreach (IPluginContext plugInDirectory in tmpList)
                            ClosePluginProcess(plugInDirectory);
                    }
                }
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Critical, PMConstants.PluginManagerLabel);
            }
            finally
            {
                DisposePluginsFlow();
            }

        }
        #endregion

        #region IDisposable Members

        private void DisposePluginsFlow()
        {
            Process[] plugProcess;
            // GetProcessesByName returns every process on the local machine with the starter name,
            // not just those this manager started.
            plugProcess = Process.GetProcessesByName(SharedConstants.PluginStarterName);
            for (var i = 0; i < plugProcess.Length; i++)
            {
                plugProcess[i].Kill();
            }
        }


        #endregion

        private void UpdatePluginsFlow(IPluginContext plugIn)
        {
        }

        /// <summary>
        /// Returns true whenever c is non-null; no comparison is made.
        /// </summary>
        private bool IsPluginSame(IPluginContext c)
        {
            bool isPluginSame = false;

            if (c != null)
                isPluginSame = true;

            return isPluginSame;

        }
    }
}
