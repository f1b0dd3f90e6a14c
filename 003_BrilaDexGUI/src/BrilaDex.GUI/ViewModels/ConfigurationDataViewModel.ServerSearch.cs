/*
 * Finds a server for the client to contact, either by refreshing the known server list or by
 * checking an address the user typed. DetectHost runs one of two paths on a background task, and
 * each path pushes UI notifications through the application dispatcher. The address path turns
 * localhost forms into fixed values, resolves host names through DNS and stops early when the
 * address matches a known server. Otherwise it starts a timer that polls ServerStateChange with an
 * AddServerTimerState and raises ServerAddressFound. IPToFind, SrvIpToFind, SrvPortToFind and
 * IPListenerStateChange are shared by these methods. They decide what the timer does and what
 * AddLocalServer records.
 */
using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using GalaSoft.MvvmLight;
using Ionic.Zip;
using Newtonsoft.Json;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;


namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Public Methods

        /// <summary>
        /// Starts the detection of a server, either by searching the server list
        /// or by checking the address entered by the user.
        /// </summary>
        /// <param name="useServerList">Whether the server list is searched.</param>
        internal void DetectHost(bool useServerList)
        {
            // Both branches run off the UI thread and share TaskCancellationToken, which is why
            // the callees go through Application.Current.Dispatcher for UI work.
            if (useServerList)
            {
                UtilityMethods.StartNewTask(this.SearchServers, this.TaskCancellationToken);
            }
            else
            {
                UtilityMethods.StartNewTask(this.CheckServerAddress, this.TaskCancellationToken);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Selects the license matching the license value reported by the server.
        /// </summary>
        private void GetConfigurationInformation()
        {
            var val1 = this.ServerSettings.GetStringValue(ServerProps.CurDeviceLicense);

            // Index 0 is kept as the fallback below, so the scan starts at 1. Compare > -1 picks
            // the first license whose serial sorts at or before val1, not only an exact match. For
            // example, with val1 "B" and serials "A" then "C", "A" is chosen because
            // Compare("B","A") is 1.
            for (var index = 1; index < this.AvailableLicenses.Count; index++)
            {
                if (string.Compare(val1, this.AvailableLicenses[index].SerialNumber, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    this.SelectedLicense = this.AvailableLicenses[index];
                    this.SelectedLicense.LicenseState = this.ServerSettings.GetStringValue(ServerProps.LicenseState);

                    break;
                }
            }

            // The same ordering test is used against the literal, and it runs after the loop. An
            // empty value, or any value sorting at or after the literal, replaces the loop's pick
            // with index 0.
            if (string.IsNullOrEmpty(val1) ||
                string.Compare(val1, "UNREADABLE_LICENSE_VALUE", StringComparison.OrdinalIgnoreCase) > -1)
            {
                // AvailableLicenses must hold at least one entry, or this indexing throws.
                this.SelectedLicense = this.AvailableLicenses[0];
            }

            if (this.SelectedLicense != null && this.ServerSettingsLocalCopy != null)
            {
                // The license is marked dynamic only when the local copy's device IP equals
                // PMConstants.DefaultIPAddress.
                this.SelectedLicense.IpIsDynamic =
                    this.ServerSettingsLocalCopy.Device.CurDeviceIP == PMConstants.DefaultIPAddress;
            }
        }

        /// <summary>
        /// Refreshes the list of servers and selects the server to contact.
        /// </summary>
        private void SearchServers()
        {
            // Invoke blocks until OnServerSearchStarted has run on the UI thread, so the start
            // notification comes before the results are cleared.
            Application.Current.Dispatcher.Invoke(new Action(this.OnServerSearchStarted));

            this.ServerCheckResult = string.Empty;
            this.ServerDetectionResult = string.Empty;

            this.UpdateServerList();
            this.RefreshServersList();

            // With no server selected, the fields for the address to find keep their earlier
            // values.
            if (this.SelectedServer != null)
            {
                this.DoServerProcessChange(this.SelectedServer);

                // Broadcast in IPToFind means SrvIpToFind holds the real address. AddLocalServer
                // checks this to decide which field to record.
                this.IPToFind = IPAddress.Broadcast;
                this.SrvIpToFind = this.SelectedServer.IpAddress;
                this.SrvPortToFind = this.SelectedServer.Port;
            }

            this.ServerDetectionResult = string.Format(this.ServerDetectionResultString, this.AllServers.Count);

            Application.Current.Dispatcher.Invoke(new Action(this.OnServerSearchCompleted));
        }

        /// <summary>
        /// Changes the target to contact to another server that is available.
        /// </summary>
        /// <param name="srvIp">The server IP.</param>
        /// <param name="srvPort">The server port to connect to.</param>
        /// <returns>Whether or not a known server was identified.</returns>
        private bool ChangeToAnotherKnownServer(string srvIp, int srvPort)
        {
            var newKnownHost = false;

            // A null list or an empty IP always reports that no known server was found.
            if (this.AllServers == null || string.IsNullOrEmpty(srvIp))
            {
                return false;
            }

            // When the selected server already matches, only the check message is set and the
            // selection is left as it is.
            if (this.SelectedServer != null &&
                this.SelectedServer.Port.Equals(srvPort) && string.Equals(this.SelectedServer.IpAddress, srvIp))
            {
                this.ServerCheckResult = string.Format(this.ServerCheckResultString, srvIp, srvPort);

                newKnownHost = true;
            }
            else
            {
                foreach (var srv in this.AllServers)
                {
                    // This matches against SrvPortToFind rather than srvPort. Both callers in this
                    // document pass SrvPortToFind, so the two agree here.
                    if (srv.Port.Equals(this.SrvPortToFind) && string.Equals(srv.IpAddress, srvIp))
                    {
                        this.SelectedServer = srv;

                        newKnownHost = true;

                        break;
                    }
                }
            }

            return newKnownHost;
        }

        /// <summary>
        /// Resolves the server address entered by the user and starts the
        /// timer that waits for the server to answer.
        /// </summary>
        private void CheckServerAddress()
        {
            var hostName = string.Empty;
            var srvIp = string.Empty;
            IPAddress srvAddress;

            if (IPAddress.TryParse(this.SrvIpToFind, out srvAddress))
            {
                srvIp = this.SrvIpToFind;
            }
            else
            {
                // Only a name that failed to parse is trimmed. srvIp stays empty here, so the
                // known-server check below fails unless the localhost branch fills it.
                hostName = this.SrvIpToFind.Trim();
            }

            if (string.IsNullOrEmpty(srvIp))
            {
                // Both the localhost name and the loopback address map IPToFind to DefaultServerIP
                // and store the loopback address as text.
                if (string.Equals(hostName, PMConstants.LocalhostName, StringComparison.OrdinalIgnoreCase))
                {
                    this.IPToFind = PMConstants.DefaultServerIP;
                    srvIp = PMConstants.LocalhostIpAddress;
                    this.SrvIpToFind = PMConstants.LocalhostIpAddress;
                }
            }
            else if (string.Equals(srvIp, PMConstants.LocalhostIpAddress))
            {
                this.IPToFind = PMConstants.DefaultServerIP;
                srvIp = PMConstants.LocalhostIpAddress;
                this.SrvIpToFind = PMConstants.LocalhostIpAddress;
            }

            // A matching known server is selected without starting any timer.
            if (this.ChangeToAnotherKnownServer(srvIp, this.SrvPortToFind))
            {
                return;
            }

            if (this.SelectedServer != null &&
                string.Equals(this.SelectedServer.IpAddress, srvIp) && this.SelectedServer.Port == this.SrvPortToFind)
            {
                this.ServerCheckResult = string.Format(this.ServerCheckResultString, this.SrvIpToFind, this.SrvPortToFind);

                return;
            }

            // Each early return below clears this flag. The timer path clears it when the wait is
            // canceled or times out.
            this.PageViewModel.IsDetectingServer = true;

            Application.Current.Dispatcher.Invoke(new Action(this.OnServerCheckStarted));

            if (string.IsNullOrEmpty(hostName))
            {
                // An empty hostName means TryParse succeeded, so srvAddress holds the parsed
                // address.
                this.IPToFind = srvAddress;
            }
            else
            {
                try
                {
                    // The machine's own host name is resolved so that a typed name for this
                    // machine can be handled the same way as localhost.
                    var localHostName = Dns.GetHostEntry(PMConstants.LocalhostName).HostName;
                    var iphostentry = Dns.GetHostEntry(hostName);

                    if (string.Equals(iphostentry.HostName, localHostName, StringComparison.OrdinalIgnoreCase))
                    {
                        this.IPToFind = PMConstants.DefaultServerIP;
                        srvIp = PMConstants.LocalhostIpAddress;
                        this.SrvIpToFind = PMConstants.LocalhostIpAddress;
                    }
                    else
                    {
                        // The loop does not break, so the last IPv4 address in the list wins. With
                        // two IPv4 entries, the second is used.
                        foreach (var ipaddr in iphostentry.AddressList)
                        {
                            if (ipaddr.AddressFamily == AddressFamily.InterNetwork)
                            {
                                srvIp = ipaddr.ToString();
                                this.SrvIpToFind = srvIp;
                                this.IPToFind = ipaddr;
                            }
                        }
                    }
                }
                catch (SocketException se)
                {
                    // 11001 is the Winsock host-not-found code. Other socket errors fall through
                    // to the known-server check and the timer with whatever srvIp holds.
                    if (se.ErrorCode == 11001)
                    {
                        this.PageViewModel.IsDetectingServer = false;

                        Application.Current.Dispatcher.Invoke(new Action(this.OnHostNotFound));
                        return;
                    }
                }
                catch (Exception)
                {
                    // do nothing - something went wrong and the destination was not found.
                    this.PageViewModel.IsDetectingServer = false;

                    Application.Current.Dispatcher.Invoke(new Action(this.ServerDetectedEvent));
                    return;
                }

                // The resolved IPv4 address is checked against known servers once more before
                // waiting for an answer.
                if (this.ChangeToAnotherKnownServer(srvIp, this.SrvPortToFind))
                {
                    this.PageViewModel.IsDetectingServer = false;
                    return;
                }
            }

            // AddFoundServer is true, so a canceled wait adds the answering server to the list.
            this.ServerTimerState = new AddServerTimerState(true);

            // The previous timer is disposed first so that only one poller runs.
            if (this.IPListenerStateChange != null)
            {
                this.IPListenerStateChange.Dispose();
                this.IPListenerStateChange = null;
            }

            // The timer fires at once, then every tenth of DefaultCmdReconnectInterval. Ten ticks
            // give the timeout in ServerStateChange, about one full interval.
            this.IPListenerStateChange = new Timer(this.ServerStateChange, this.ServerTimerState, 0, PMConstants.DefaultCmdReconnectInterval / 10);

            this.ServerAddressFound.Raise(this, new ServerAddressEventArgs(this.IPToFind, this.SrvPortToFind));
        }

        /// <summary>
        /// Repetitive callback performed every interval of time while waiting
        /// for an answer of the searched server.
        /// </summary>
        /// <param name="c">The timer state.</param>
        private void ServerStateChange(object c)
        {
            var td = (AddServerTimerState)c;

            // Timer callbacks run on pool threads and can overlap, so the count is incremented
            // atomically.
            Interlocked.Increment(ref td.Ticks);

            // Canceled stops polling and ends detection, then may record the server and copy the
            // address into open settings.
            if (td.Canceled)
            {
                if (this.IPListenerStateChange != null)
                {
                    this.IPListenerStateChange.Dispose();
                    this.IPListenerStateChange = null;
                }

                Thread.Sleep(500);

                this.PageViewModel.IsDetectingServer = false;

                if (td.AddFoundServer)
                {
                    this.AddLocalServer();
                }

                if (this.PageViewModel.SettingsAreOpen)
                {
                    this.ClientSettingsLocalCopy.Network.SrvAddress = this.SrvIpToFind;
                    this.ClientSettingsLocalCopy.Network.SrvPort = this.SrvPortToFind;

                    this.IsChanged = true;

                    // An empty property name tells bindings that every property changed, so the
                    // whole settings view refreshes.
                    this.RaisePropertyChanged(string.Empty);
                }

                return;
            }

            // After ten ticks without cancellation the wait gives up. It warns only when the
            // server settings are still unavailable.
            if (td.Ticks >= 10)
            {
                td.Ticks = 0;

                if (this.IPListenerStateChange != null)
                {
                    this.IPListenerStateChange.Dispose();
                    this.IPListenerStateChange = null;
                }

                if (!this.ServerSettings.Available)
                {
                    Application.Current.Dispatcher.Invoke(new Action(this.OnServerSettingsUnavailable));
                }

                this.PageViewModel.IsDetectingServer = false;
            }
        }

        /// <summary>
        /// Builds the information of the server that answered and adds it to the servers list.
        /// </summary>
        private void AddLocalServer()
        {
            var newSrv = new ServerInfo();

            // Broadcast means the address came from the server list through SrvIpToFind. Otherwise
            // the resolved IPToFind is used and then reset to Broadcast for the next add.
            if (this.IPToFind.Equals(IPAddress.Broadcast))
            {
                newSrv.IpAddress = this.SrvIpToFind;
            }
            else
            {
                newSrv.IpAddress = this.IPToFind.ToString();

                this.IPToFind = IPAddress.Broadcast;
            }

            newSrv.Port = this.SrvPortToFind;
            newSrv.Version = this.ServerSettings.GetStringValue(ServerProps.Version);
            newSrv.Name = this.ServerSettings.GetStringValue(ServerProps.Name);
            // The cast unboxes, so it throws unless GetValue returns a boxed int.
            newSrv.ClientsConnected = (int)this.ServerSettings.GetValue(ServerProps.ClientsConnected);

            // The list is changed through a blocking dispatcher Invoke, so the timer thread waits
            // until the server has been added.
            Application.Current.Dispatcher.Invoke(new Action(() => this.AddServerToList(newSrv)));
        }

        #endregion Private Methods
    }
}
