/*
 * Applies edits from the settings screen to the running application. UpdateMotorMapping makes a
 * motor mapping on one axis exclusive across the axes, and OnSettingsTabChanged refreshes the
 * mapping or the visual state when a tab is shown. ApplyClientSettings copies the edited client
 * settings into the controls service and saves them. It also records the old and new distance
 * units. ApplyServerSettings relies on those unit fields, so it should run after
 * ApplyClientSettings. It converts unit-dependent axis and server values, then publishes the
 * server configuration as control actions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;
using TabItem = System.Windows.Controls.TabItem;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Clears motor mappings on every axis except the chosen one, then rebuilds the mapping and
        /// flags the settings as edited.
        /// </summary>
        internal void UpdateMotorMapping(object axisId)
        {
            if (axisId == null)
            {
                return;
            }

            // Unboxing cast: any argument that is not a boxed int throws InvalidCastException
            // here.
            int selectedAxisId = (int)axisId;

            AxisInfo selectedAxis = null;
            ObservableCollection<MotorInfo> selectedMotors = null;

            foreach (var axisInfo in AxesInfo)
            {
                if (axisInfo.Axis.ID == selectedAxisId)
                {
                    selectedAxis = axisInfo;
                    break;
                }
            }

            // If no axis matches the ID, selectedMotors stays null and the loop below clears every
            // motor on every axis.
            if (selectedAxis != null)
            {
                selectedMotors = selectedAxis.MotorsArray;
            }

            foreach (var axisInfo in AxesInfo)
            {
                if (axisInfo == selectedAxis)
                {
                    continue;
                }

                // Index-wise exclusivity: if the chosen axis has motor 2 mapped, motor 2 is
                // unmapped on each other axis, and unmapped indices are skipped.
                for (int index = 0; index < axisInfo.MotorsArray.Count; index++)
                {
                    if (selectedMotors != null && !selectedMotors[index].Mapped)
                    {
                        continue;
                    }

                    var motor = axisInfo.MotorsArray[index];
                    motor.Mapped = false;

                    // Removing and reinserting the item at the same index raises CollectionChanged
                    // on the ObservableCollection, so views bound to MotorsArray see the changed
                    // slot.
                    axisInfo.MotorsArray.RemoveAt(index);
                    axisInfo.MotorsArray.Insert(index, motor);
                }
            }

            UpdateMapping(AxesInfo);

            // The change notification is raised only while the settings view is open.
            if (_visualState.SettingsAreOpen)
            {
                RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27696));
            }

            // Edits made while the settings are busy do not mark the configuration as changed.
            if (!_visualState.SettingsAreBusy)
            {
                IsChanged = true;
            }
        }

        /// <summary>
        /// Tabs are identified by comparing their header with localized strings, so the header text
        /// must match the dictionary entry for the current language.
        /// </summary>
        internal void OnSettingsTabChanged(TabItem tabItem)
        {
            if (tabItem.Header.Equals(_localizationDictionary[(string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27746)] as string)
                && MotorSettingsUpdated)
            {
                // Returns early after reinitializing, so UpdateMapping is not also run for this
                // tab.
                InitConfigVisualState();
                _hardwareSettingsChanged = false;
                return;
            }

            if (tabItem.Header.Equals(_localizationDictionary[(string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27768)] as string)
                && MotorSettingsUpdated)
            {
                UpdateMapping(AxesInfo);
            }

            // The flag is cleared on every tab change, whether or not a refresh ran.
            _hardwareSettingsChanged = false;
        }

        internal void StartSettingsTask()
        {
            // DetectHostUsingServerList is handed to UtilityMethods.StartNewTask with a null
            // second argument.
            UtilityMethods.StartNewTask(new Action(DetectHostUsingServerList), null);
        }

        internal void InitializeServerSearch()
        {
            ResetDeviceList();

            var network = _pmControlsService.ClientSettings.Network;

            // Falls back to defaults: an empty stored address uses PMConstants.DefaultIPAddress,
            // and a port of 0 or less uses PMConstants.DefaultCmdPort.
            SrvIpToFind = network.SrvAddress != string.Empty ? network.SrvAddress : PMConstants.DefaultIPAddress;
            SrvPortToFind = network.SrvPort > 0 ? network.SrvPort : PMConstants.DefaultCmdPort;

            if (_allDevicesView != null)
            {
                // Detaching before attaching keeps repeated calls from stacking duplicate
                // CurrentChanged handlers. Removing a handler that is not attached has no effect.
                _allDevicesView.CurrentChanged -= OnDevicesCurrentChanged;
                _allDevicesView.CurrentChanged += OnDevicesCurrentChanged;
            }
        }

        internal void ApplyClientSettings()
        {
            if (ClientSettingsLocalCopy == null)
            {
                return;
            }

            _startDistanceUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
            _distanceUnits = ClientSettingsLocalCopy.System.DistanceUnits;

            if (ClientSettingsLocalCopy.System.AreChanged)
            {
                // Language changes take effect only when the System group reports a change.
                _languageManager.SetApplicationCulture(ClientSettingsLocalCopy.System.DefaultLanguage);

                FillLanguageModularizationInformation();
            }

            if (ClientSettingsLocalCopy.Visual.AreChanged)
            {
                SimpleIoc.Default.GetInstance<PreviewControlViewModel>().ApplyVisualSettingsToViewModel(ClientSettingsLocalCopy.Visual);
                ClientSettingsLocalCopy.Visual.AreChanged = false;
            }

            SaveMacrosLocalData(UserMacroList, false);
            SaveJogStepsLocalData(_jogSteps, false);

            // A deep clone is stored, so later edits to the local copy do not reach the service
            // until settings are applied again.
            _pmControlsService.ClientSettings = ClientSettingsLocalCopy.DeepClone();

            // This flag, _startDistanceUnits and _distanceUnits persist as fields and are read
            // later by ApplyServerSettings.
            _distanceUnitsChanged = !_startDistanceUnits.Equals(_distanceUnits);

            if (_distanceUnitsChanged)
            {
                // When the units differ, unit-dependent controls are told the old and new units,
                // controls in the Language group are refreshed, and SettingsUpdated is raised.
                MainCore.Instance.UpdateDistanceUnitsDependentControlEventHandler.Invoke(this,
                    new DistanceUnitsUpdatedEventArgs(_startDistanceUnits, _distanceUnits, _pmControlsService.ControlsInMillimeters));

                MainCore.Instance.UpdateControlInsideClientEventHandler.Invoke(this, new EventArgs<HashSet<CompositeID>>(new HashSet<CompositeID>()
                {
                    CompositeID.Language
                }));

                SettingsUpdated.Raise(this, new SettingsUpdatedEventArgs(false, false, true));
            }

            _visualState.ShowProEditionFeatures = ClientSettingsLocalCopy.Visual.ShowProFeatures;
            _visualState.TabStripPositionSet = ClientSettingsLocalCopy.Visual.TabPosition;

            // The service's copy, not the local copy, is written to XML. Its AreChanged flag is
            // then cleared, while the local copy keeps its own flags.
            _xmlConfig.SaveClientSettings(_pmControlsService.ClientSettings);

            _pmControlsService.ClientSettings.AreChanged = false;
        }

        private void ApplyServerSettings()
        {
            if (ServerSettingsLocalCopy == null)
            {
                return;
            }

            // The default language's extension is sent as a Language control action before any
            // server values are applied.
            var controlToCheck = (string)_pmControlsService.ClientSettings.System.DefaultLanguage.GetExtension();

            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.Language, 0d,
                controlToCheck, CMDModifiers.None)));

            // Converts each length-based value from the old units to the new units. StepsPerUnit
            // alone passes true as the final argument.
            if (_distanceUnitsChanged)
            {
                foreach (var configAxis in ServerSettingsLocalCopy.Device.Axes)
                {
                    configAxis.StepsPerUnit = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.StepsPerUnit, true);
                    configAxis.Acceleration = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.Acceleration, false);
                    configAxis.Velocity = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.Velocity, false);
                    configAxis.HomePosition = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.HomePosition, false);
                    configAxis.HomeVelocityBackward = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.HomeVelocityBackward, false);
                    configAxis.HomeVelocityForward = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.HomeVelocityForward, false);
                    configAxis.SoftLimitHigh = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.SoftLimitHigh, false);
                    configAxis.SoftLimitLow = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.SoftLimitLow, false);
                    configAxis.HomingMoveAwayDist = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                        configAxis.HomingMoveAwayDist, false);
                }

                ServerSettingsLocalCopy.Server.PrepMoveFeedrate = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                    ServerSettingsLocalCopy.Server.PrepMoveFeedrate, false);
                ServerSettingsLocalCopy.Server.ProbingSpeed = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                    ServerSettingsLocalCopy.Server.ProbingSpeed, false);
                ServerSettingsLocalCopy.Server.ProbingPlateHeight = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                    ServerSettingsLocalCopy.Server.ProbingPlateHeight, false);
                ServerSettingsLocalCopy.Server.SafeZHeight = _pmControlsService.ConvertControlValue(_startDistanceUnits, _distanceUnits,
                    ServerSettingsLocalCopy.Server.SafeZHeight, false);
            }

            // Assigned by reference, unlike the client settings, so the service and the local copy
            // share one object.
            _pmControlsService.ServerSettings = ServerSettingsLocalCopy;

            // The string built by CreateServerConfigString is published as a LastUsedMachine
            // control action.
            string clientSettingsInJson = _xmlConfig.CreateServerConfigString(_pmControlsService.ServerSettings);

            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.LastUsedMachine, 0d,
                clientSettingsInJson, CMDModifiers.None)));
        }
    }
}
