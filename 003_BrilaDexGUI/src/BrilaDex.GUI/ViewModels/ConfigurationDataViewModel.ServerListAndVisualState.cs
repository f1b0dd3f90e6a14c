/*
 * Keeps the configuration view model's server list, axis move order, axis and motor mapping tables
 * and license key display in step with the local copies of the server and client settings. Servers
 * are matched by address and port under SyncLockerObject, and the selected one is then written
 * into the client network settings. Axis tables are built from ServerSettingsLocalCopy.Device:
 * InitConfigVisualState fills one motor row per motor under each axis, UpdateMapping writes those
 * rows' Mapped flags back into each motor's MappedToAxis, and UpdatePrepAxisOrderTable turns the
 * prep move order digits into AxisMoveOrder. Most of these methods dereference
 * ServerSettingsLocalCopy without a null check, and some client settings changes are posted to the
 * dispatcher thread.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
// ReSharper disable InconsistentlySynchronizedField

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Private Methods

        /// <summary>
        /// Adds a server to the collection of servers unless one with the same address and port is already listed.
        /// </summary>
        /// <param name="c">Server to add.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateServerList(ServerInfo c)
        {
            // Stays -1 unless the loop below finds a listed server with the same address and port.
            var indexOfExisting = -1;

            // The search and the add run as one step with respect to any other code that takes
            // SyncLockerObject.
            lock (SyncLockerObject)
            {
                if (AllServers == null)
                {
                    AllServers = new ObservableCollection<ServerInfo>();
                }

                for (var i = 0; i < AllServers.Count; i++)
                {
                    if (AllServers[i].IpAddress != c.IpAddress)
                    {
                        continue;
                    }

                    if (AllServers[i].Port == c.Port)
                    {
                        indexOfExisting = i;
                        break;
                    }
                }

                // Only a newly added server becomes SelectedServer; a duplicate leaves the current
                // selection as it was.
                if (indexOfExisting <= -1)
                {
                    AllServers.Add(c);
                    SelectedServer = AllServers[AllServers.Count - 1];
                }
            }

            // Runs outside the lock and also for duplicates, so the current selection is applied
            // to the client settings again.
            if (SelectedServer != null)
            {
                ChangeServerPointability(SelectedServer);
            }
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingsVisualUpdate()
        {
            if (ServerSettingsLocalCopy != null)
            {
                // The flag is raised for the duration of the full refresh below.
                _visualState.IsUpdatingConfig = true;

                UtilityMethods.RunInDispatcherThread(() =>
                {
                    // An empty property name tells bindings that every property of the view model
                    // changed.
                    RaisePropertyChanged(string.Empty);
                });
            }

            // While settings are open, a second full refresh is raised on the calling thread.
            if (_visualState.SettingsAreOpen)
            {
                RaisePropertyChanged(string.Empty);
            }

            _visualState.IsUpdatingConfig = false;
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatePrepAxisOrderTable()
        {
            //Clear all existent options
            if (_axisOrders != null)
            {
                _axisOrders.Clear();
            }

            else
            {
                _axisOrders = new ObservableCollection<AxisOrderItem>();
            }

            // If any digit is invalid, the entries added before it are dropped and the default
            // order is parsed instead.
            if (!SetMoveOrderString(ServerSettingsLocalCopy.Server.PrepMoveOrder))
            {
                _axisOrders.Clear();
                SetMoveOrderString(PMConstants.DefaultPrepMoveOrder);
            }

            // The axis selection always restarts at the first entry of the rebuilt order.
            _selectedAxisIndex = 0;

            if (AxisMoveOrder.Count > 0)
            {
                AxisToMove = AxisMoveOrder[0];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetMoveOrderString(string s)
        {
            // Maps each configured axis ID to its name so each digit of the order can be checked
            // and labelled.
            var axisNamesDict = new Dictionary<int, string>();
            var formattingSucceeded = false;
            var axisIDInt = 0;

            foreach (var mapObj in ServerSettingsLocalCopy.Device.Axes)
            {
                // Dictionary.Add throws if two configured axes share an ID.
                axisNamesDict.Add(mapObj.ID, mapObj.AxisName);
            }

            formattingSucceeded = true;

            for (var i = 0; i < s.Length; i++)
            {
                // Each character is one axis ID, so only single-digit IDs can appear;
                // GetNumericValue returns -1 for non-digit characters.
                axisIDInt = (int)char.GetNumericValue(s[i]);

                // Parsing stops at the first bad character, and items added before it stay in
                // AxisMoveOrder. With axes 0, 1 and 2, "102" adds axis 1, 0, then 2, while "1x"
                // adds axis 1 and returns false. An empty string adds nothing and returns true.
                if (axisIDInt <= -1 || !axisNamesDict.ContainsKey(axisIDInt))
                {
                    formattingSucceeded = false;
                    break;
                }

                AxisMoveOrder.Add(new AxisOrderItem(axisIDInt, axisNamesDict[axisIDInt]));
            }

            return formattingSucceeded;
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyServerStorage()
        {
            if (ClientSettingsLocalCopy == null)
            {
                return;
            }

            // Appends the selected server on the dispatcher thread without checking whether it is
            // already stored.
            UtilityMethods.RunInDispatcherThread(() =>
            {
                ClientSettingsLocalCopy.Network.AllServers.Add(this.SelectedServer);
            });
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearServerStorage()
        {
            if (ClientSettingsLocalCopy == null)
            {
                return;
            }

            // Empties the stored server list on the dispatcher thread.
            UtilityMethods.RunInDispatcherThread(() =>
            {
                ClientSettingsLocalCopy.Network.AllServers.Clear();
            });
        }
        #endregion

        #region Public Methods
        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitConfigVisualState()
        {
            // Default rows are built only on the first call; later calls only overwrite them with
            // current data.
            if (_devAxes == null)
            {
                _devAxes = new ObservableCollection<AxisInfo>();

                var maxAxisCount = PMConstants.MaxAxisCount;

                // Hybrid six devices get FourAxisModuleCount axis rows instead of MaxAxisCount.
                if (_sharedState.IsHybridSix)
                {
                    maxAxisCount = PMConstants.FourAxisModuleCount;
                }

                //Model population
                for (var i = 0; i < maxAxisCount; i++)
                {
                    //BasicAxisInfo collection population - default info
                    _devAxes.Add(new AxisInfo(new ConfigAxis(), new ObservableCollection<MotorInfo>()));
                    _devAxes[i].Axis.ID = i;

                    // Each axis starts with one placeholder motor row per motor configured at that
                    // moment.
                    for (var objects = 0; objects < ServerSettingsLocalCopy.Device.Motors.Count; objects++)
                    {
                        _devAxes[i].MotorsArray.Add(new MotorInfo());
                    }
                }
            }

            for (var i = 0; i < _devAxes.Count; i++)
            {
                //Fills form with actual config axes, overwriting default values
                foreach (var axis in ServerSettingsLocalCopy.Device.Axes)
                {
                    // A configured axis replaces the default row whose index equals its ID;
                    // configured axes with IDs beyond the row count are not shown.
                    if (axis.ID != i)
                    {
                        continue;
                    }

                    AxesInfo[i].Axis = axis;
                }

                //Replaces the motor entries of the axis with the current motors and their mapping
                for (var motor = 0; motor < ServerSettingsLocalCopy.Device.Motors.Count; motor++)
                {
                    // Every axis row gets an entry for every motor, and only the axis whose ID
                    // equals the motor's MappedToAxis marks it as Mapped.
                    var emrMotor = new MotorInfo
                    {
                        ID = ServerSettingsLocalCopy.Device.Motors[motor].MotorID,
                        Name = ServerSettingsLocalCopy.Device.Motors[motor].MotorName,
                        ParentAxisID = AxesInfo[i].Axis.ID
                    };

                    if (ServerSettingsLocalCopy.Device.Motors[motor].MappedToAxis == AxesInfo[i].Axis.ID)
                    {
                        emrMotor.Mapped = true;
                    }

                    // Replaces the row at the same index, or inserts it when there are more motors
                    // than rows, so row order follows the motor list.
                    if (AxesInfo[i].MotorsArray.Count > motor)
                    {
                        AxesInfo[i].MotorsArray.RemoveAt(motor);
                    }

                    AxesInfo[i].MotorsArray.Insert(motor, emrMotor);
                }
            }
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetMotorIndexNumbers()
        {
            int newID;

            // A motor is added only while the count is below MotorsMax; otherwise nothing changes.
            if (ServerSettingsLocalCopy.Device.Motors.Count < ServerSettingsLocalCopy.Device.MotorsMax)
            {
                var newMotor = new ConfigMotor();

                if (ServerSettingsLocalCopy.Device.Motors.Count > 0)
                {
                    // One more than the highest ID, so removed IDs are not reused: with IDs 0 and
                    // 2 the new ID is 3.
                    newID = ServerSettingsLocalCopy.Device.Motors.Max(m => m.MotorID) + 1;
                }

                else
                {
                    newID = 0;
                }

                newMotor.MotorID = newID;
                // The label number is ID plus one, so ID 3 shows as the localized motor label
                // followed by 4.
                newMotor.MotorName = (_localizationDictionary["MotorLabel"] as string) + (newMotor.MotorID + 1);
                ServerSettingsLocalCopy.Device.Motors.Add(newMotor);

                // The newly added motor, always last in the list, becomes the selection.
                SelectedMotor = ServerSettingsLocalCopy.Device.Motors[ServerSettingsLocalCopy.Device.Motors.Count - 1];
            }
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveMotorIndexNumbers()
        {
            if (SelectedMotor == null)
            {
                return;
            }

            if (ServerSettingsLocalCopy.Device.Motors.Count > 0)
            {
                // After removal the last remaining motor is selected; if none remain,
                // SelectedMotor is left unchanged.
                ServerSettingsLocalCopy.Device.Motors.Remove(SelectedMotor);

                if (ServerSettingsLocalCopy.Device.Motors.Count > 0)
                {
                    SelectedMotor = ServerSettingsLocalCopy.Device.Motors[ServerSettingsLocalCopy.Device.Motors.Count - 1];
                }
            }
        }

        //Not undoable
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeServerPointability(ServerInfo c)
        {
            if (ClientSettingsLocalCopy == null)
            {
                return;
            }

            // These three values are what the client settings use for the target server.
            ClientSettingsLocalCopy.Network.SrvAddress = c.IpAddress;
            ClientSettingsLocalCopy.Network.SrvPort = c.Port;
            ClientSettingsLocalCopy.Network.SrvName = c.DnsName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyLicenseRequestKey()
        {
            if (SelectedDevice != null)
            {
                // Cleared first so the displayed state always reflects this attempt.
                SelectedDevice.LicenseState = string.Empty;

                if (!string.IsNullOrEmpty(ServerSettingsLocalCopy.Server.CurDevLicenseRequestKey))
                {
                    var keyTxt = ServerSettingsLocalCopy.Server.CurDevLicenseRequestKey;
                    // Copies the server's license request key for the current device to the
                    // clipboard.
                    UtilityMethods.SetClipBoard(keyTxt);

                    SelectedDevice.LicenseState = _localizationDictionary["LicenseRequestCopied"] as string;
                }

                else
                {
                    this.SelectedDevice.LicenseState = _localizationDictionary["LicenseKeyNotAvailable"] as string;
                }
            }

            // The change is announced only while the settings view is open.
            if (_visualState.SettingsAreOpen)
            {
                RaisePropertyChanged("SelectedDevice");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMapping(ObservableCollection<AxisInfo> axes)
        {
            // Every motor is reset to -1 first, so a motor not marked Mapped under any axis ends
            // up unmapped.
            foreach (var mDat in ServerSettingsLocalCopy.Device.Motors)
            {
                mDat.MappedToAxis = -1;
            }

            foreach (var axInfo in axes)
            {
                for (var i = 0; i < axInfo.MotorsArray.Count; i++)
                {
                    if (!axInfo.MotorsArray[i].Mapped)
                    {
                        continue;
                    }

                    // Motors are matched by ID; if a motor is marked Mapped under two axes, the
                    // later axis in the collection wins, e.g. motor 2 marked under axes 0 and 1
                    // ends with MappedToAxis 1.
                    foreach (var motorConfig in ServerSettingsLocalCopy.Device.Motors)
                    {
                        if (motorConfig.MotorID != axInfo.MotorsArray[i].ID)
                        {
                            continue;
                        }

                        motorConfig.MappedToAxis = axInfo.MotorsArray[i].ParentAxisID;
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
