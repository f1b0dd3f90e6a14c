/*
 * Turns user selections on the settings screen into state changes and events. When a device is
 * picked, it raises a control action for the server driver slot in GlobalVariables. When a server
 * is picked, it clears the stored address and driver, trims ServerInfoList, starts a polling timer
 * and raises a discovery event. Check box and radio button changes update GCodeInitStringParams,
 * rebuild GCodeInitString from them, and set IsChanged only when the result differs from
 * ServerSettingsLocalCopy. InitializeGestures builds the filtered, grouped and sorted view over
 * the gesture list.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels;

public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher,
    IControlsUpdatedEventSubscriber
{
    #region Events
    /// <summary>
    /// The sender must be an ICollectionView, because its CurrentItem is read by casting. Device
    /// changes are ignored while the settings screen is closed.
    /// </summary>
    internal void OnDevicesCurrentChanged(object sender, EventArgs eventArgs)
    {
        if (!AppState.SettingsAreOpen)
        {
            return;
        }

        SelectedDevice = ((ICollectionView)sender).CurrentItem as DeviceInfo;

        if (SelectedDevice == null)
        {
            return;
        }

        // If the short name matches the string stored in settings under the 25810 key, the handler
        // raises an action with an empty descriptor and does not enter the Connecting state.
        if (SelectedDevice.DisplayNameShort ==
            (settings[AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(25810)] as string))
        {
            ControlActionEvent.Raise(this,
                new EventArgs<ControlAction>(
                    new ControlAction(GlobalVariables.Instance.ServerDriverIndex,
                        0, string.Empty, CMDModifiers.None)));
            return;
        }

        string descr;
        // The handler continues only when this case-insensitive ordinal comparison of the stored
        // driver value against the device serial number returns exactly -1. Any other result stops
        // it before the state change or the event.
        if (string.Compare(
                GlobalVariables.Instance.GetStringValue(GlobalVariables.Instance.ServerDriverIndex),
                SelectedDevice.SerialNumber, StringComparison.OrdinalIgnoreCase) != -1)
        {
            return;
        }

        // The state is set to Connecting before the event is raised, so listeners see it already
        // switched. SetDeviceConnectionState ignores the change while the current state is
        // ShowSettings.
        SetDeviceConnectionState(DeviceConnectionState.Connecting);

        descr = SelectedDevice.OriginalDescriptor;
        ControlActionEvent.Raise(this,
            new EventArgs<ControlAction>(new ControlAction(GlobalVariables.Instance.ServerDriverIndex,
                0, descr, CMDModifiers.None)));
    }
    #endregion

    #region Methods
    /// <summary>
    /// Returns true when the IP address or the port differs from the connected server. For example,
    /// the same IP on a different port counts as a change.
    /// </summary>
    private bool IsServerChanged(ServerInfo server)
    {
        return server.IpAddress != connectedServerIp ||
               server.Port != connectedServerPort;
    }
    #endregion

    #region Event handlers
    internal void OnServerSelectionChanged(SelectionChangedEventArgs selectionChangedEventArgs)
    {
        // The event is marked handled before any early return, so it does not bubble further even
        // when nothing is done.
        selectionChangedEventArgs.Handled = true;

        if (selectionChangedEventArgs.AddedItems.Count == 0)
        {
            return;
        }

        var server = selectionChangedEventArgs.AddedItems[0] as ServerInfo;

        if (server != null && server.IpAddress == connectedServerIp &&
            server.Port.Equals(connectedServerPort))
        {
            return;
        }

        if (!IsServerChanged(server))
        {
            return;
        }

        AppState.IsDetectingServer = true;
        ServerCheckResult = string.Empty;

        // IsDetectingServer and ServerCheckResult are already set at this point, even when the
        // address fails to parse and the method returns here.
        if (!IPAddress.TryParse(((ServerInfo)selectionChangedEventArgs.AddedItems[0]).IpAddress, out var ip_address))
        {
            return;
        }

        SrvIpToFind = ((ServerInfo)selectionChangedEventArgs.AddedItems[0]).IpAddress;
        SrvPortToFind = ((ServerInfo)selectionChangedEventArgs.AddedItems[0]).Port;

        var count = ServerInfoList.Count;
        if (ServerInfoList != null && count > 1)
        {
            // Walks from the end down to index 1, so the first entry stays. With 4 items it
            // removes indices 3, 2 and 1.
            for (var i = count - 1; i > 0; i--)
            {
                ServerInfoList.Remove(ServerInfoList[i]);
            }
        }

        // The stored server address and driver are cleared before discovery starts, so values from
        // the previous server are not reused.
        GlobalVariables.Instance.SetStringValue(GlobalVariables.Instance.ServerAddressIndex,
            string.Empty);
        GlobalVariables.Instance.SetStringValue(GlobalVariables.Instance.ServerDriverIndex,
            string.Empty);

        addServerTimerState = new AddServerTimerState(false);
        // The timer fires at once (due time 0) and then every tenth of
        // DefaultCmdReconnectInterval. Its state object starts with false.
        addServerTimer = new Timer(AddServerTimerCallback, addServerTimerState, 0,
            PMConstants.DefaultCmdReconnectInterval / 10);

        ServiceDiscoveryEvent.Raise(this, new ServerAddressEventArgs(ip_address, SrvPortToFind));
    }

    internal void MarkAsChanged()
    {
        IsChanged = true;
    }

    internal void UpdateGCodeInitString(Control control)
    {
        CheckBox checkBox;
        RadioButton radioButton;

        if (control != null)
        {
            InitStringParam isp_last_radio = null;

            checkBox = control as CheckBox;

            // A check box sets IsDefined on the first parameter whose Code equals the control's
            // Name. A null IsChecked leaves that value unchanged.
            if (checkBox != null)
            {
                foreach (var isp in GCodeInitStringParams)
                {
                    if (!isp.Code.Equals(checkBox.Name))
                    {
                        continue;
                    }

                    if (checkBox.IsChecked != null)
                    {
                        isp.IsDefined = (bool)checkBox.IsChecked;
                    }

                    break;
                }
            }
            else
            {
                radioButton = control as RadioButton;

                if (radioButton != null)
                {
                    foreach (var p in GCodeInitStringParams)
                    {
                        if (!p.Code.Equals(radioButton.Name))
                        {
                            continue;
                        }

                        if (radioButton.IsChecked != null)
                        {
                            p.IsDefined = (bool)radioButton.IsChecked;
                        }

                        isp_last_radio = p;
                        break;
                    }

                    // A radio button makes every other parameter in the same Group take the
                    // opposite of its value. For example, checking A in a group with B and C sets
                    // A to true and B and C to false.
                    if (isp_last_radio != null)
                    {
                        foreach (var isp in GCodeInitStringParams)
                        {
                            if (isp.Group == isp_last_radio.Group && !isp.Equals(isp_last_radio))
                            {
                                isp.IsDefined = !isp_last_radio.IsDefined;
                            }
                        }
                    }
                }
            }
        }

        // The three property notifications are raised only while settings are open. Even when they
        // are skipped, the string below is still rebuilt.
        if (AppState.SettingsAreOpen)
        {
            RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27788));
            RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27814));
            RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27842));
        }

        if (GCodeInitStringParams == null)
        {
            return;
        }

        var sb = new StringBuilder();

        foreach (var isp in GCodeInitStringParams)
        {
            if (!isp.IsDefined)
            {
                continue;
            }

            // For the two codes checked here, the fixed replacement text is appended when the
            // first parameter matching IsBaseInitParam is not defined. First requires that at
            // least one such parameter exists.
            if ((isp.Code == AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27882) ||
                 isp.Code == AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27892)) &&
                !GCodeInitStringParams.First(IsBaseInitParam).IsDefined)
            {
                sb.Append(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27902));
            }
            else
            {
                sb.Append(isp.Code + AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27914));
            }

            if (isp.Code == AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27920))
            {
                // Commas are replaced with dots so the number is written the same way in any
                // culture. For example, a tolerance shown as 0,05 is written as 0.05.
                sb.Append(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(26812) +
                          CVTolerance.ToString(CultureInfo.CurrentCulture).Replace(',', '.') +
                          AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27914));
            }

            // The feedrate is appended only when it is positive. A value of 0 adds nothing after
            // the code.
            if (isp.Code == AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27930) && FeedrateInit > 0)
            {
                sb.Append(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(26070) +
                          FeedrateInit.ToString(CultureInfo.CurrentCulture).Replace(',', '.') +
                          AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27914));
            }
        }

        GCodeInitString = sb.ToString();

        // IsChanged is set only when the rebuilt string differs from the local server copy.
        // Rebuilding an identical string leaves the flag as it was.
        if (ServerSettingsLocalCopy.Server.GCodeInitString == GCodeInitString)
        {
            return;
        }

        ServerSettingsLocalCopy.Server.GCodeInitString = GCodeInitString;
        IsChanged = true;
    }
    #endregion

    #region Switch states
    internal void SetDeviceConnectionState(DeviceConnectionState state, bool check_state = false)
    {
        // check_state forces the new state even when the current state is ShowSettings. Without
        // it, ShowSettings is never overwritten.
        if (check_state)
        {
            DeviceConnState = state;
            return;
        }

        if (CurrentDeviceState == DeviceConnectionState.ShowSettings)
        {
            return;
        }

        DeviceConnState = state;
    }
    #endregion

    #region Services
    private void InitializeGestures()
    {
        // When the collection already exists, it is cleared and refilled in place. The existing
        // view keeps its filter, grouping and sorting.
        if (Gestures != null)
        {
            Gestures.Clear();
            Gestures.AddRange(DefaultGestureRepository.DefaultGestures.Values);
            return;
        }

        Gestures = new RangeEnabledObservableCollection<GestureInfo>();
        Gestures.AddRange(DefaultGestureRepository.DefaultGestures.Values);

        gestureCollectionView = CollectionViewSource.GetDefaultView(Gestures);

        // The filter keeps items whose Name contains SearchText, ignoring case. An empty or null
        // SearchText shows every gesture.
        gestureCollectionView.Filter = item =>
                                           item is GestureInfo gi &&
                                           (string.IsNullOrEmpty(SearchText) ||
                                            gi.Name.ToLower().Contains(SearchText.ToLower()));

        gestureCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27940)));
        gestureCollectionView.SortDescriptions.Add(new SortDescription(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27954),
                                                                       ListSortDirection.Ascending));

        gestureCollectionView.Refresh();
    }
    #endregion
}
