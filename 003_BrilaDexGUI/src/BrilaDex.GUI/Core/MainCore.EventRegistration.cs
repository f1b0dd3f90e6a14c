/*
 * Turns control changes in the GUI into device commands and keeps a command-port connection to the
 * device alive. Each Register/Unregister helper hooks a component, fetched from the SimpleIoc
 * container, either to the ControlsUpdated event or to the ControlActionDone event. InitializeCore
 * builds a chain of objects. Incoming bytes go from the command connection to InputDataParser,
 * which raises notification and parsed-data events. Outgoing bytes go from CommandDispatcher to
 * the connection's SendData. OnServerIsAlive reacts to connection status: on connect it marks
 * controls available and resends the loaded module and the subscription; on any other status it
 * marks them unavailable and calls InitializeCore again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using Newtonsoft.Json.Linq;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Communication;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using static BrilaDex.GUI.ViewModels.PreviewControlViewModel;
using BrilaDex.GUI.Shared.Core;
using System.Net;
using BrilaDex.GUI.Views;
using PMClient;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        #region Instance registration methods helpers
        /// <summary>
        /// Unregisters the control action event publisher instances.
        /// </summary>
        public void UnregisterControlsUpdatedEventSubscriber(IControlsUpdatedEventSubscriber subscriber)
        {
            // The null check is needed because reading the handler from a null subscriber would
            // throw. Removing a handler that was never attached leaves the event unchanged.
            if (subscriber != null)
                ControlsUpdated -= subscriber.ControlsUpdatedEventHandler;
        }

        /// <summary>
        /// Unregisters the control action event publishers.
        /// </summary>
        void UnregisterControlsUpdatedEventSubscribers()
        {
            // This list also holds LicenseEditionInfoViewModel, ClientVisualState and
            // PreviewControlViewModel, which the publisher list below does not. Keep each list
            // matched with the components that were registered for the same event.
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<KeyboardManager>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ClientVisualState>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PluginManager>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());
            UnregisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PreviewControlViewModel>());
        }

        /// <summary>
        /// Registers the control action event subscriber instances.
        /// </summary>
        public void RegisterControlsUpdatedEventSubscriber(IControlsUpdatedEventSubscriber subscriber)
        {
            // C# events keep duplicates, so registering the same subscriber twice delivers each
            // update twice. It then takes two unregister calls to detach it fully.
            if (subscriber != null)
                ControlsUpdated += subscriber.ControlsUpdatedEventHandler;
        }

        /// <summary>
        /// Unregisters the control action event publisher instances.
        /// </summary>
        public void UnregisterControlActionEventPublisher(IControlActionEventPublisher publisher)
        {
            // The same handler property, ControlActionEventHandler, is shared by every publisher.
            // Detaching it from one publisher does not affect the others.
            if (publisher != null)
                publisher.ControlActionDone -= ControlActionEventHandler;
        }

        /// <summary>
        /// Unregisters the control action event publishers.
        /// </summary>
        void UnregisterControlActionEventPublisers()
        {
            // Each component here was resolved from the same container as when it was registered.
            // Only that same instance's event carries the handler that is being removed.
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<KeyboardManager>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PluginManager>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            UnregisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());
        }

        /// <summary>
        /// Registers the control action event publisher instances.
        /// </summary>
        public void RegisterControlActionEventPublisher(IControlActionEventPublisher publisher)
        {
            // Every publisher funnels its ControlActionDone events into one core handler. As with
            // the subscriber side, registering a publisher twice attaches the handler twice.
            if (publisher != null)
                publisher.ControlActionDone += ControlActionEventHandler;
        }

        #endregion Instance initialization helpers

        #region Core initialization

        /// <summary>
        /// Initializes the core instance.
        /// </summary>
        private void InitializeCore(IPAddress ip, int cmdPort, int cmdReconnectInterval)
        {
            LogCoordinator.Info("attempting to connect with the default command port #");

            // Once Closing is set, nothing is rebuilt. This is what ends the reconnect cycle that
            // OnServerIsAlive starts on a lost connection.
            if (!Closing)
            {
                // A file that is still loaded is closed first. LoadFileAtStartup in
                // OnServerIsAlive only runs when no file is loaded.
                if (_fileOperationsService.FileLoaded)
                {
                    //close the current file to make sure the preview opens fresh.
                    CloseCurrentFile();
                }

                registerPreViewTimer();

                // create the command port to read/write commands
                _commandConnection = new BrilaDexCommandPortImp(ip, cmdPort, cmdReconnectInterval);

                // create data parser to parse buffer from the command connection
                _inputParser = new InputDataParser();

                // Each call replaces the connection, parser and dispatcher fields with new
                // instances, so the handlers below are wired onto these new objects.
                _commandDispatcher = new CommandDispatcher();

                // Inbound path: the connection raises DataReady with raw bytes. The parser turns
                // them into strings for HandleNotifications or ParsedData for HandleParsedData.
                _inputParser.NotificationSent += new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>>(HandleNotifications);
                _inputParser.ParsedDataReady += new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<BrilaDex.GUI.Models.ParsedData>>(HandleParsedData);

                // register events for command connection status changes
                _commandConnection.ConnectionEstablished += OnServerIsAlive;

                // register the command data handler when data arrives from the device.
                _commandConnection.DataReady += new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<byte[]>>(_inputParser.HandleRawInputData);
                // Outbound path: anything the dispatcher sends, such as text, commands, values,
                // subscriptions or notifications, reaches the device through this connection's
                // SendData.
                _commandDispatcher.DataReady += new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<byte[]>>(_commandConnection.SendData);

                if (_connectTask != null)
                    _connectTask = null;

                // start the command connection
                _connectTask = new Task(_commandConnection.Connect);
                // The continuation runs only if Connect faults, and it does nothing. A connect
                // failure therefore never reaches InitializeCore, which has already returned.
                _connectTask.ContinueWith(o => { }, TaskContinuationOptions.OnlyOnFaulted);
                // Connect runs as a started task, so InitializeCore does not wait for the
                // connection. Status changes arrive later through OnServerIsAlive.
                _connectTask.Start();
            }
        }
        #endregion Core initialization

        #region Event handlers

        /// <summary>
        /// Called when the connection state of the briladex command port changes.
        /// </summary>
        private void OnServerIsAlive(object sender, ConnectionStatusEventArgs e)
        {
            // Only ConnectionStatus.Connected counts as up. Every other status goes to the else
            // branch and triggers a rebuild.
            if (e.Status == ConnectionStatus.Connected)
            {
                _pmControlsService.Available = true;
                // If no controls are in use, nothing is resent and no subscription is made. The
                // connected event still fires.
                if (_pmControlsService.ControlsUsed != null && _pmControlsService.ControlsUsed.Count() > 0)
                {
                    // The loaded module id is sent before the subscribe command. It carries the
                    // module number as its numeric value, with an empty string and no modifiers.
                    // Which dispatcher call sends it depends on the control type of
                    // PMID.LoadedModuleID, chosen in NewControlActionHandler.
                    NewControlActionHandler(new BrilaDex.GUI.Shared.Models.ControlAction(PMID.LoadedModuleID,
                        (int)_visualState.LoadedModuleGeneric, "", BrilaDex.GUI.Shared.Enumerations.CMDModifiers.None));
                    ExecuteSubscribeAction();
                }
                // In this branch Available is always true when ServerConnected is raised.
                OnServerConnected(_pmControlsService.Available);
            }
            else
            {
                // All controls in use are announced as updated while Available is false, so
                // subscribers read the unavailable state.
                _pmControlsService.Available = false;
                if (_pmControlsService.ControlsUsed != null && _pmControlsService.ControlsUsed.Count() > 0)
                    OnControlsUpdated(_pmControlsService.ControlsUsed);
                // This rebuilds the connection with the stored address, port and interval, and
                // starts a new connect task. Its next status change comes back here, so it keeps
                // retrying until Closing is set.
                InitializeCore(SrvIP, CmdPort, CmdReconnectInterval);
            }

            // This check runs after both branches. The else branch has just cleared Available, so
            // the file is loaded only after a successful connect, and only once the main window
            // view exists.
            if (_pmControlsService.Available && !_fileOperationsService.FileLoaded && _mainWindowView != null)
                LoadFileAtStartup();
        }

        /// <summary>
        /// Handles the control action started.
        /// </summary>
        private void ControlActionStarted(object sender, BrilaDex.GUI.Shared.Models.EventArgs<ControlAction> data)
        {
            // The BtnMCoordID button first raises ControlsUpdated for itself alone. The action is
            // then dispatched like any other.
            if (data.Data.ControlID.Equals(PMID.BtnMCoordID))
            {
                OnControlsUpdated(new HashSet<CompositeID>() { PMID.BtnMCoordID });
            }

            NewControlActionHandler(data.Data);
        }

        /// <summary>
        /// Handler called with new control actions.
        /// </summary>
        private void NewControlActionHandler(ControlAction data)
        {
            // In each branch the local value is stored in the controls service before the
            // dispatcher sends it. Text uses the string value; Button, Toggle and Value use the
            // numeric value.
            var type = data.ControlID.ControlType;
            switch (type)
            {
                // Text controls are sent with SendText, and their string value is logged.
                case BrilaDex.GUI.Shared.Enumerations.PMControlType.Text:
                    _pmControlsService.SetStringValue(data.ControlID, data.StringValue);
                    LogCoordinator.Info(string.Format("Data bind requested for {0} {1} value: {2}", type,
                                        data.ControlID.ControlIdentifierSpecString, data.StringValue));
                    _commandDispatcher.SendText(data);
                    break;
                case BrilaDex.GUI.Shared.Enumerations.PMControlType.Button:
                // Button and Toggle share one path and go out through SendCommand.
                case BrilaDex.GUI.Shared.Enumerations.PMControlType.Toggle:
                    _pmControlsService.SetValue(data.ControlID, data.NumericValue);
                    LogCoordinator.Info(string.Format("Data bind requested for {0} {1} value: {2}", type,
                                        data.ControlID.ControlIdentifierSpecString, data.NumericValue));
                    _commandDispatcher.SendCommand(data);
                    break;
                // Value controls go out through SendValue. Unlike the other branches, this log
                // line also records the action's Issuer.
                case BrilaDex.GUI.Shared.Enumerations.PMControlType.Value:
                    _pmControlsService.SetValue(data.ControlID, data.NumericValue);
                    LogCoordinator.Info(string.Format("Cmd data bind requested for {0} {1} value: {2}. Command issued from source: {3}",
                                        type, data.ControlID.ControlIdentifierSpecString, data.NumericValue, data.Issuer));
                    _commandDispatcher.SendValue(data);
                    break;
                // Any other control type is ignored: nothing is stored, logged or sent.
                default:
                    return;
            }
        }

        #endregion Event handlers

        #region Helpers

        /// <summary>
        /// Executes the subscribe command to configure briladex communication
        /// </summary>
        public void ExecuteSubscribeAction()
        {
            // The subscription covers exactly the controls in ControlsUsed at the moment of the
            // call. It is resent on every reconnect that has controls in use.
            var subscribeAction = CreateSubscribeAction(_pmControlsService.ControlsUsed);
            _commandDispatcher.SendSubscribeCommand(subscribeAction);
        }

        /// <summary>
        /// Sends a notification built from the given state and message to the device.
        /// </summary>
        internal void SendNotification(bool state, string message)
        {
            // The notification is built from the state flag and the message. It goes out through
            // the current dispatcher, so it reaches only the connection created by the latest
            // InitializeCore.
            _commandDispatcher.SendNotification(GenerateNotification(state, message));
        }
        #endregion
    }
}
