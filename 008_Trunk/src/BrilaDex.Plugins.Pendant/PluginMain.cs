using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Resources;
using BrilaDex.Plugins.Pendant.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant
{
    /// <summary>
    /// Entry class of the pendant plug-in (BrilaDex.Plugins.Pendant.PluginMain, found by PluginProxy and run by the plug-in
    /// starter). Once connected to the host's PluginService it starts, on the starter's dispatcher, the plug-in's WPF
    /// application, the core and the main view model, wired to each other, and asks the host for its controls; the host's
    /// calls go to the core on that dispatcher, the core's requests go to the host.
    /// </summary>
    public class PluginMain : IPlugin, IPluginConnection, IPluginManagerCallback
    {
        private const string PluginID = "7FC5C536-0224-405E-B1E6-B67E86FE593F";
        private const string Description = "Drives the machine from a pendant: XHC WHB04-L and WHB04B, Xbox gamepads, ObneVik network pendants";

        private IPluginService host;
        private Dispatcher dispatcher;

        #region IPlugin

        public string GetName()
        {
            return PluginConstants.PluginLabel;
        }

        public bool GetIsExecutable()
        {
            return true;
        }

        public string GetDescription()
        {
            return Description;
        }

        public string GetPluginVersion()
        {
            return typeof(PluginMain).Assembly.GetName().Version.ToString();
        }

        public string GetPluginID()
        {
            return PluginID;
        }

        #endregion

        #region Host connection

        /// <summary>
        /// Called by the starter on its main thread before it reports the connection and runs its dispatcher: the plug-in
        /// starts once the dispatcher runs, so its first request follows the connection.
        /// </summary>
        public void Connect(IPluginService host)
        {
            this.host = host;
            dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(Start));
        }

        private void Start()
        {
            HelperMethods.UIDispatcher = dispatcher;
            if (Application.Current == null)
                new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

            var locator = new ViewModelLocatorContext();
            SimpleIoc.Default.GetInstance<PendantThemeManager>();
            var core = locator.PendantCore;
            core.Start(this);

            // the main view model copies the settings the core has read
            var viewModel = locator.PendantMainViewModel;
            viewModel.UserEventFired += core.UserEventsHandler;
            core.CoreEventFired += viewModel.CoreEventsHandler;

            Send(PluginEventType.Activated);
            Send(PluginEventType.ControlsAvailableRequest, new PluginAvailableControlsRequest());
        }

        private static PendantCore Core => SimpleIoc.Default.GetInstance<PendantCore>();

        private void Send(PluginEventType eventType, object payload = null)
        {
            try
            {
                host.PluginEventReady(new PluginEventContext
                {
                    PluginGUID = GetPluginID(),
                    PluginVersion = GetPluginVersion(),
                    PluginName = GetName(),
                    PluginState = new PluginState(eventType, payload)
                });
            }
            catch (CommunicationException ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warn, PluginConstants.PluginLabel);
            }
        }

        /// <summary>
        /// Asks the host to run the control action (ActionRequest).
        /// </summary>
        public void SendControlAction(ControlAction action)
        {
            Send(PluginEventType.ActionRequest, action);
        }

        /// <summary>
        /// Asks the host to send the values of these controls whenever they change.
        /// </summary>
        public void SubscribeToControlsChanges(CompositeID[] controls)
        {
            Send(PluginEventType.RequestControlsSubscription, new ControlsSubscriptionPackage(controls));
        }

        /// <summary>
        /// The core has let its devices go: the host is told and the starter's dispatcher ends, which ends the process.
        /// </summary>
        public void DeactivationComplete()
        {
            Send(PluginEventType.Deactivated);
            dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(dispatcher.InvokeShutdown));
        }

        #endregion

        #region IPluginManagerCallback

        public void UpdateHostInfo(HostInfoContext info)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => Core.HandleHostInfoUpdates(info)));
        }

        /// <summary>
        /// The user opens the plug-in: its main window is shown.
        /// </summary>
        public void Execute(object[] args)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                Core.RequestMainWindow();
                Send(PluginEventType.Executed);
            }));
        }

        public void Deactivate()
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => Core.Shutdown()));
        }

        #endregion
    }
}
