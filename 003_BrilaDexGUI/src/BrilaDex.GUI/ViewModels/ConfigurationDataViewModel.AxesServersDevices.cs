/*
 * Exposes the configuration view model's axis, motor, server, device, pin and settings state as
 * bindable properties. Most setters store the new value first and then raise change notification
 * only while _visualState.SettingsAreOpen is true, so bindings miss changes made while the
 * settings view is closed. Setting SelectedIndex picks the axis from AxesInfo, which loads
 * TempVelocity and TempStepsPer and recomputes StepsFrequency. The coolant pins read and write
 * through ServerSettingsLocalCopy, and CVTolerance is held by _pmControlsService instead of a
 * field.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Helpers;
using JetBrains.Annotations;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Null, or a value equal to the current axis by ==, is ignored. A new axis copies its
        /// velocity and steps-per-unit into the temp properties, so edits start from the axis's
        /// stored values.
        /// </summary>
        [UsedImplicitly] public AxisInfo SelectedAxis
        {
            get => _curAxis;
            internal set
            {
                if (value == null)
                    return;

                if (_curAxis == value)
                    return;

                _curAxis = value;
                TempVelocity = _curAxis.Axis.Velocity;
                TempStepsPer = _curAxis.Axis.StepsPerUnit;

                // The field and temp values are updated even while settings are closed; the
                // notification is the only step skipped.
                if (!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedAxis));
            }
        }

        /// <summary>
        /// Replacing the collection does not change SelectedIndex or SelectedAxis, so the previous
        /// axis object stays selected.
        /// </summary>
        [UsedImplicitly]
        public ObservableCollection<AxisInfo> AxesInfo
        {
            get => _devAxes;
            set
            {
                _devAxes = value;
                if (_visualState.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AxesInfo));
            }
        }

        [UsedImplicitly] public ConfigMotor SelectedMotor {
            get
            {
                return _confMotCopy;
            }
            // Unlike SelectedAxis, this setter notifies even when the value is unchanged, as long
            // as settings are open.
            set
            {
                if (_confMotCopy != value)
                {
                    _confMotCopy = value;
                }

                if (!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedMotor));
            }
        }

        public ObservableCollection<AxisName> AxisNames
        {
            get => _userAxisNames;
            set
            {
                _userAxisNames = value;
                if (_visualState.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AxisNames));
            }
        }

        [UsedImplicitly]
        public string ServerDetectionResult
        {
            get => _serverDetectionResult;
            set
            {
                _serverDetectionResult = value;
                    
                if(!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(ServerDetectionResult));
            }
        }

        [UsedImplicitly]
        public string ServerCheckResult
        {
            get => _serverCheckResult;
            set
            {
                _serverCheckResult = value;
                    
                if(!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(ServerCheckResult));
            }
        }

        [UsedImplicitly]
        public ObservableCollection<ServerInfo> AllServers
        {
            get => _allServers;
            set
            {
                _allServers = value;
                if (_visualState.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AllServers));
            }
        }
        [UsedImplicitly]
        public ServerInfo SelectedServer
        {
            get => _selectedServer;
            // Notifies without checking SettingsAreOpen, and also refreshes IsSimulatorSelected so
            // bindings on that flag re-read it.
            set
            {
                _selectedServer = value;
                RaisePropertyChanged(nameof(SelectedServer));

                RaisePropertyChanged(nameof(IsSimulatorSelected));
            }
        }

        [UsedImplicitly]
        public System.ComponentModel.ICollectionView AllDevicesView
        {
            get => _allDevicesView;
            set
            {
                if (_allDevicesView == null)
                    return;

                _allDevicesView = value;

                RaisePropertyChanged(nameof(AllDevicesView));
            }
        }

        [UsedImplicitly]
        public DeviceInfo SelectedDevice
        {
            get => _curDevice;
            set
            {
                RaisePropertyChanged(nameof(IsSimulatorSelected));

                if (value == null)
                    return;

                if (Equals(_curDevice, value))
                    return;

                _curDevice = value;

                if (!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedDevice));
                RaisePropertyChanged(nameof(IsSimulatorSelected));
                RaisePropertyChanged(nameof(FloodPin));
            }
        }

        [UsedImplicitly]
        public bool IsSimulatorSelected
        {
            get
            {
                // True when no device is selected, or when the device's short display name matches
                // the localized simulator string, ignoring letter case.
                return _curDevice == null || string.Equals(_curDevice.DisplayNameShort, _localizationDictionary[Resources.SIMULATOR] as string, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string GCodeExtensions
        {
            get => _gCodeExtensions;
            // A real change sets IsChanged even while settings are closed. The value is copied
            // into ClientSettingsLocalCopy.File only while settings are open and a client copy
            // exists.
            set
            {
                if (_gCodeExtensions == value)
                    return;

                _gCodeExtensions = value;
                IsChanged = true;

                if (!_visualState.SettingsAreOpen)
                    return;

                if (ClientSettingsLocalCopy != null)
                    ClientSettingsLocalCopy.File.GCodeExtensions = value;

                RaisePropertyChanged(nameof(GCodeExtensions));
            }
        }

        [UsedImplicitly]
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                // A negative index, such as a list reporting no selection, is ignored and keeps
                // the previous axis.
                if (value < 0)
                    return;

                _selectedIndex = value;

                if (_devAxes == null)
                    return;

                // The index is used without a bounds check, so it must be below AxesInfo.Count or
                // the indexer throws.
                SelectedAxis = AxesInfo[_selectedIndex];
                // Velocity is divided by 60000 and multiplied by steps per unit, then rounded to
                // three decimals; for velocity 3000 and 200 steps per unit this gives 0.05 × 200 =
                // 10.
                StepsFrequency = Math.Round(((SelectedAxis.Axis.Velocity / 60000d) * SelectedAxis.Axis.StepsPerUnit), 3);

                if (!_visualState.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedAxis));
                RaisePropertyChanged(nameof(SelectedIndex));

                // Subscribers are told about the change only after both notifications have been
                // raised, and only while settings are open.
                SettingsUpdated.Raise(this, new SettingsUpdatedEventArgs(true, false, false));
            }
        }

        [UsedImplicitly] public ObservableCollection<SpindleModeName> SpindleModeNames
        {
            get => _spindleModeNames;
            set
            {
                _spindleModeNames = value;
                if (_visualState.SettingsAreOpen)
                    RaisePropertyChanged(nameof(SpindleModeNames));
            }
        }

        public ServerConfig ServerSettingsLocalCopy
        {
            get => _serverSettingsLocalCopy;
            set
            {
                // The null check runs on the caller's thread. The comparison, the store and the
                // notification run inside the delegate handed to the dispatcher helper.
                if (value == null)
                    return;

                BrilaDex.GUI.Helpers.UtilityMethods.RunInDispatcherThread(() =>
                {
                    if (_serverSettingsLocalCopy == value)
                        return;

                    _serverSettingsLocalCopy = value;
                    RaisePropertyChanged(nameof(ServerSettingsLocalCopy));
                }, null);
            }
        }

        public PinDescriptor MistPin
        {
            // With no server copy, the getter returns a new default PinDescriptor and the setter
            // does nothing. Edits made to that object are therefore not kept.
            get => ServerSettingsLocalCopy == null ? new PinDescriptor() : ServerSettingsLocalCopy.Device.OutputPins [Resources.MIST_COOLANT];
            set { if (ServerSettingsLocalCopy != null) ServerSettingsLocalCopy.Device.OutputPins[Resources.MIST_COOLANT] = value; }
        }

        public PinDescriptor FloodPin
        {
            // Same pattern as MistPin, keyed by the flood coolant resource. SelectedDevice raises
            // a notification for this property when the device changes.
            get => ServerSettingsLocalCopy == null ? new PinDescriptor() : ServerSettingsLocalCopy.Device.OutputPins [Resources.FLOOD_COOLANT];
            set { if (ServerSettingsLocalCopy != null) ServerSettingsLocalCopy.Device.OutputPins[Resources.FLOOD_COOLANT] = value; }
        }

        [UsedImplicitly]
        public ClientConfig ClientSettingsLocalCopy
        {
            get => _clientSettingsLocalCopy;
            set
            {
                // Null is accepted here and notified without checking SettingsAreOpen.
                // GCodeExtensions checks for null before writing into this copy.
                _clientSettingsLocalCopy = value;
                RaisePropertyChanged(nameof(ClientSettingsLocalCopy));
            }
        }

        public double CVTolerance
        {
            // No backing field: each read and write goes to _pmControlsService under the cutter
            // compensation tolerance key.
            get => _pmControlsService.GetValue(Resources.CUTTER_COMP_TOLERANCE);
            set
            {
                _pmControlsService.SetValue(Resources.CUTTER_COMP_TOLERANCE, value);
                PropertyChanging?.Invoke(this, null);
            }
        }
    }
}
