/*
 * Hosts this object as a single-instance WCF service over named pipes so that plugins can report
 * events, and hands each received event to the PluginManager passed in at construction.
 * Construction opens the host, trying address suffix 0, then 1, 2 and so on until one is free,
 * then keeps and logs the chosen address. Non-critical failures are logged rather than thrown,
 * which leaves the address empty.
 */
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using System;
using System.ComponentModel;
using System.Net;
using System.ServiceModel;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Single instance mode is needed because the ServiceHost is built from this existing object
    /// rather than from a type.
    /// </summary>
    [ServiceBehavior(Name = "PluginManager", InstanceContextMode = InstanceContextMode.Single)]
    public class PluginService : IPluginService
    {
        #region Fields

        private PluginManager _manager;
        private ServiceHost _serviceHost;
        private string _endpointAddress = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Stays empty until a host has opened successfully.
        /// </summary>
        public string ActualEndpointAddress
        {
            get
            {
                return _endpointAddress;
            }
        }

        #endregion Properties

        #region Constructors

        public PluginService(PluginManager manager)
        {
            // In the designer no host is opened and _manager stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            this.SetupService(manager);
        }

        #endregion Constructors

        #region Methods

        private void SetupService(PluginManager manager)
        {
            _manager = manager;

            try
            {
                this.SetupService();

                PMExceptionHandler.LogMessage(String.Format(PMConstants.PluginServePortMessageTemplate, _endpointAddress), PMExceptionHandler.Level.Info);
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown and all others are only logged, so construction
                // still completes.
                if (PMExceptionHandler.IsCritical(ex))
                    throw;

                PMExceptionHandler.Log(ex);
            }
        }

        private void SetupService(int addressCounter = 0)
        {
            try
            {
                _serviceHost = new ServiceHost(this);

                var address = String.Format(PMConstants.PluginServerAddressTemplate, IPAddress.Loopback.ToString(), PMConstants.PluginServerName, addressCounter);
                var binding = new NetNamedPipeBinding();
                // An infinite receive timeout keeps idle plugin connections from being dropped.
                binding.ReceiveTimeout = TimeSpan.MaxValue;

                _serviceHost.AddServiceEndpoint(typeof(IPluginService), binding, address);

                _serviceHost.Open();

                _endpointAddress = address;
            }
            catch (AddressAlreadyInUseException)
            {
                // The failed host is aborted before a new one is built for the next suffix, for
                // example moving from 0 to 1.
                _serviceHost.Abort();
                _serviceHost = null;

                addressCounter++;
                this.SetupService(addressCounter);
            }
        }

        public void PluginEventReady(PluginEventContext context)
        {
            _manager.ProcessPluginEvent(context);
        }

        #endregion Methods
    }
}
