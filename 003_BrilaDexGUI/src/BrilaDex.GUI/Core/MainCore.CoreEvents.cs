/*
 * Connects the core to its view models and network clients, and disconnects them again. When the
 * main window sends a notification, MvvMNotificationHandler caches the main, G-code and preview
 * view models, hooks their NotificationSent events to HandleNotifications, and loads a startup
 * file if the controls service is already available. RegisterCoreEvents attaches a fixed set of
 * IoC-resolved objects as action publishers and then as update subscribers, and
 * UnregisterCoreEvents calls the matching removal methods. On window close, MainWindowClosed tears
 * down the UI pieces and the active module, calls Disconnect to detach handlers and drop the
 * connection objects, saves client settings, and finally starts CarefulShutdown.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        public void SetGCodeExecuting(bool isExecutingNow)
        {
            // If no visual control has been set, the null-conditional call skips the update
            // without error.
            _visualControl?.SetGCodeExecuting(isExecutingNow);
        }

        //Releases the connections to the controller and the servers
        private void Disconnect()
        {
            Log(string.Empty, PMExceptionHandler.Level.Info, "");
            // Availability is cleared and announced through OnServerConnected(false) before any
            // object is released, so listeners see the disconnected state first.
            // MvvMNotificationHandler also reads this flag to decide whether to load a file at
            // startup.
            _pmControlsService.Available = false;
            OnServerConnected(_pmControlsService.Available);
            // Each block below is null-checked and nulls its field afterwards, so Disconnect still
            // works when some connections were never created or when it runs more than once.
            if (_commandDispatcher != null)
            {
                // The dispatcher is unhooked from SendData before the command connection is
                // disposed further down, so no later DataReady event reaches a released
                // connection.
                _commandDispatcher.DataReady -= _commandConnection.SendData;
                _commandDispatcher = null;
            }
            if (_inputParser != null)
            {
                _inputParser.NotificationSent -= HandleNotifications;
                _inputParser.ParsedDataReady -= HandleParsedData;
                _inputParser = null;
            }
            if (_commandConnection != null)
            {
                // The handler is removed before disposal, so OnServerIsAlive no longer runs for
                // this connection once it is being released.
                _commandConnection.ConnectionEstablished -= OnServerIsAlive;
                DisposeObject(_commandConnection);
                _commandConnection = null;
            }
            if (_gCodeReceiveClient != null)
            {
                _gCodeReceiveClient.NotificationSent -= HandleNotifications;
                // The G-code clients are not disposed here. Only their handler is removed,
                // CanBeClosed is set and the reference is dropped.
                _gCodeReceiveClient.CanBeClosed = true;
                _gCodeReceiveClient = null;
            }
            if (_gCodeSendClient != null)
            {
                _gCodeSendClient.NotificationSent -= HandleNotifications;
                _gCodeSendClient.CanBeClosed = true;
                _gCodeSendClient = null;
            }
            if (_model3DReceiveClient != null)
            {
                // For the 3D model client, only the handler is removed and the reference cleared;
                // no CanBeClosed flag is set.
                _model3DReceiveClient.NotificationSent -= HandleNotifications;
                _model3DReceiveClient = null;
            }
        }
 
        #region Event-Handlers: View

        //Handles when the View is closed
        public void MainWindowClosed(object sender, EventArgs e)
        {
            // The Closing flag is set before any teardown step, so code that checks it during the
            // steps below already sees the window as closing.
            Closing = true;
            if (_loadingProgressView != null) CloseProgressView();
            if (_pluginManagerService != null) _pluginManagerService.CloseAllEditors();
            // GetModule may return null, in which case the null-conditional skips deactivation.
            SimpleIoc.Default.GetInstance<ModuleManager>().GetModule()?.Deactivate();
            // Disconnect only clears Available and drops connection objects, so the ClientSettings
            // saved on the next step are still reachable through the service. CarefulShutdown is
            // started last, after the settings are written.
            Disconnect();
            //Save Settings
            _xmlConfiguration.SaveClientSettings(_pmControlsService.ClientSettings);
            CarefulShutdown.Start();
        }

        #endregion Event-Handlers: View

        #region Event Handlers: Controls Publisher

        public void RegisterCoreEvents()
        {
            // Publishers are registered before subscribers, and UnregisterCoreEvents removes them
            // in the same order.
            RegisterViewsActionEventPublisher();
            RegisterControlsUpdatedEventSubscriber();
        }

        public void UnregisterCoreEvents()
        {
            UnregisterControlActionEventPublisers();
            UnregisterControlsUpdatedEventSubscribers();
        }

        //All the controls that create new messages to be sent
        private void RegisterViewsActionEventPublisher()
        {
            // SimpleIoc.Default.GetInstance without a key returns the cached instance for each
            // type. The object registered here is therefore the same one resolved elsewhere, for
            // example in MvvMNotificationHandler.
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<KeyboardManager>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PluginManager>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());

        }

        private void RegisterControlsUpdatedEventSubscriber()
        {
            // All 18 publishers from the list above also subscribe here.
            // LicenseEditionInfoViewModel, ClientVisualState and PreviewControlViewModel only
            // subscribe, for 21 entries in total. A control that both sends actions and reacts to
            // updates must be added to both lists.
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<KeyboardManager>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<AxisControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<FeedRateControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<GCodeControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ManualControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ProgramControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mToolInfoControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mProbingControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<RapidRateControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SpindleControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<MainWindowViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ClientVisualState>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PluginManager>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ToolTableViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mTubeDiamControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mUserMacroControlViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<DiagnosticViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>());
            RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PreviewControlViewModel>());
        }



        #endregion Event Handlers: Controls Publisher

        #region Event-Handlers: MVVMLight
        //Any messages sent by View controls
        private void MvvMNotificationHandler(NotificationMessage c)
        {
            // Notifications from any other sender are ignored. Only the main window triggers the
            // caching and wiring below.
            if (c.Sender is MainWindow)
            {
                _mainWindowView = c.Sender as MainWindow;
                
                _mainViewModel = SimpleIoc.Default.GetInstance<MainWindowViewModel>();
                _gCodeViewModel = SimpleIoc.Default.GetInstance<GCodeControlViewModel>();

                // The stored delegate is removed before a new one is added, so repeated
                // main-window notifications leave exactly one G-code handler attached instead of
                // stacking duplicates. The field keeps the exact delegate instance so that it can
                // be removed later.
                if (GCodeControlNotificationsEventHandler != null)
                {
                    _gCodeViewModel.NotificationSent -= this.GCodeControlNotificationsEventHandler;
                    GCodeControlNotificationsEventHandler = null;
                }
                GCodeControlNotificationsEventHandler = new EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>>(HandleNotifications);
                _gCodeViewModel.NotificationSent += GCodeControlNotificationsEventHandler;
                _previewViewModel = SimpleIoc.Default.GetInstance<PreviewControlViewModel>();
                // Removing a handler that was never attached does nothing in C#, so this
                // remove-then-add pair leaves exactly one subscription on the preview view model,
                // whatever the prior state.
                _previewViewModel.NotificationSent -= HandleNotifications;
                _previewViewModel.NotificationSent += HandleNotifications;

                // The startup file is loaded only if the service is already available when the
                // window notifies; otherwise this call is skipped.
                if(_pmControlsService.Available) LoadFileAtStartup();
            }
        }

        #endregion Event-Handlers: MVVMLight

    }
}
