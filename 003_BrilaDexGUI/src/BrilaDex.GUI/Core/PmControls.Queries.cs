using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Core
{
    public sealed partial class PmControls
    {
        #region Methods

        /// <summary>
        /// Will return list of objects containing name, screenId and visualModel Id.
        /// </summary>
        /// <param name="filter">Filter the controls by filtering enum</param>
        /// <param name="controlType">Filter the controls by their control type</param>
        /// <param name="moduleRequired">Filter the controls that will be returned only for required modules. Default is 'All'</param>
        /// <returns>List of available controls with their data</returns>
        public IEnumerable<ControlActionData> GetControlsAvailableData(ControlActionFilter filter = ControlActionFilter.None, PMControlType controlType = PMControlType.NotAssigned, ModuleType moduleRequired = ModuleType.All)
        {
            AvailableControlsRwLock.EnterReadLock();
            List<ControlActionData> controlsData = new List<ControlActionData>();
            foreach (var pair in _availableControlsData)
            {
                var isFound = controlType == PMControlType.NotAssigned || controlType == pair.Key.ControlType;
                isFound = isFound && (moduleRequired == ModuleType.All || moduleRequired.HasFlag(pair.Value.ModuleRequired))
                    ? true
                    : false;

                if (isFound)
                {
                    if (filter == ControlActionFilter.None || pair.Value.Filter.HasFlag(filter))
                    {
                        pair.Value.ID = pair.Key;
                        controlsData.Add(pair.Value);
                    }
                }
            }
            controlsData = controlsData.OrderBy(o => o.Name).ToList();
            AvailableControlsRwLock.ExitReadLock();
            return controlsData;
        }

        /// <summary>
        /// Checks if actual motors are active
        /// Useful for managing "Inspect" mode
        /// </summary>
        /// <returns>True if is active, otherwise false</returns>
        private bool IsHomingActive()
        {
            return IsActive(PmCompositeIDs.HomingXAxisCompositeId) && IsActive(PmCompositeIDs.HomingYAxisCompositeId) &&
                   IsActive(PmCompositeIDs.HomingZAxisCompositeId);
        }


        /// <summary>
        /// Checks last controls/input event and determine if control should be enabled or disabled
        /// </summary>
        /// <param name="control">Id of the control</param>
        public bool IsEnabled(CompositeID control)
        {
            if (!_configuration.IsDemoMode)
            {
                return ((uint)GetValue(control) & 2) != 2;
            }
            // Don't enable control that is used for homing until we dont have actual homing
            if (HomingDependentControls.Contains(control))
            {
                if (((uint)GetValue(control) & 2) == 2)
                {
                    return false;
                }
                return ControlsEnabledInDemoMode.Contains(control) && IsHomingActive();
            }
            if (((uint)GetValue(control) & 2) == 2)
            {
                return false;
            }
            return ControlsEnabledInDemoMode.Contains(control);
        }

        public bool IsActive(CompositeID control)
        {
            if (GetType(control) == PMControlType.Input)
            {
                return ((uint)GetValue(control) & 1) > 0;
            }
            // Motors etc
            return GetValue(control) > (double)0;
        }


        /// <summary>
        /// Contains and provides how motors are mapped
        /// </summary>
        /// <returns>List of motors-mapping models</returns>
        public List<MotorMappingData> GetMotorsMappingData()
        {
            List<MotorMappingData> motorsData = new List<MotorMappingData>();
            if (ServerSettings == null)
                return motorsData;
            foreach (var motor in ServerSettings.Device.Motors)
            {
                if (motor.MappedToAxis > -1)
                {
                    string axisName = GetAxisNameById(motor.MappedToAxis);

                    motorsData.Add(new MotorMappingData(motor.MotorID, motor.MappedToAxis, motor.MotorName, axisName));
                }
            }
            return motorsData;
        }

        private string GetAxisNameById(int axisID)
        {
            string axisName = string.Empty;
            if (axisID >= 0)
            {
                foreach (var axis in ServerSettings.Device.Axes)
                {
                    if (axis.ID == axisID)
                    {
                        axisName = axis.AxisName;
                        break;
                    }
                }
            }
            return axisName;
        }

        /// <summary>
        /// Synchronizes values of controls and resets device info
        /// </summary>
        public void ResetControls(bool usedControlsOnly)
        {
            ControlsRwLock.EnterWriteLock();
            if (usedControlsOnly)
            {
                foreach (CompositeID id in ControlsUsed)
                {
                    if (_controlsByID.ContainsKey(id))
                    {
                        UpdateControlCollection(id);
                    }
                }
            }
            else
            {
                foreach (var item in _controlsByID)
                {
                    UpdateControlCollection(item.Key);
                }
            }
            CurrentThcDevice = new DeviceInfo();
            CurrentDevice = new DeviceInfo();
            ControlsRwLock.ExitWriteLock();
        }

        /// <summary>
        /// Reset pin state
        /// </summary>
        private void ResetPins()
        {
            if (PinState != null)
            {
                if (PinState.InputPins != null)
                {
                    if (PinState.InputPins.Count > 0)
                    {
                        UtilityMethods.RunInDispatcherThread(() => PinState.InputPins.Clear());
                    }
                }
                if (PinState.OutputPins != null)
                {
                    if (PinState.OutputPins.Count > 0)
                    {
                        UtilityMethods.RunInDispatcherThread(() => PinState.OutputPins.Clear());
                    }
                }
                if (PinState.MotorPins != null)
                {
                    if (PinState.MotorPins.Count > 0)
                    {
                        UtilityMethods.RunInDispatcherThread(() => PinState.MotorPins.Clear());
                    }
                }
            }
        }

        /// <summary>
        /// Simple swap and notification method
        /// </summary>
        /// <param name="c">ID of the control we are changing</param>
        private void UpdateControlCollection(CompositeID c)
        {
            if (GetType(c) == PMControlType.Checkbox)
            {
                // Note that _controlsByID dictionary will be final, nothing more will be added or removed. Only thing that will
                // happen with it is update of particular list item. No need for its lock.
                _controlsByID[c].ControlStrValue = _controlsByID[c].ControlValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                _controlsByID[c].ControlValue = double.TryParse(_controlsByID[c].ControlStrValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : _controlsByID[c].ControlValue;
            }
        }

        public List<IControl> GetControlsListByType(PMControlType controlType)
        {
            var dst = new List<IControl>();
            foreach (KeyValuePair<CompositeID, IControl> control in _controlsByID)
            {
                if (control.Value.ControlType == controlType)
                {
                    dst.Add(control.Value);
                }
            }
            return dst;
        }

        public PMControlType GetType(string controlName)
        {
            PMControlType controlType = PMControlType.NotAssigned;
            foreach (KeyValuePair<CompositeID, IControl> control in _controlsByID)
            {
                if (control.Value.ControlName != controlName)
                {
                    continue;
                }
                controlType = control.Value.ControlType;
                break;
            }
            return controlType;
        }

        public CompositeID GetCompositeId(string controlName)
        {
            CompositeID outputId = new CompositeID();
            foreach (KeyValuePair<CompositeID, IControl> control in _controlsByID)
            {
                if (control.Value.ControlName != controlName)
                {
                    continue;
                }
                outputId = control.Key;
            }
            return outputId;
        }

        public uint GetIndexNumber(string controlName)
        {
            uint index = 0;
            foreach (KeyValuePair<CompositeID, IControl> control in _controlsByID)
            {
                if (control.Value.ControlName != controlName)
                {
                    continue;
                }
                index = control.Key.IndexNumber;
            }
            return index;
        }

        public string GetControlName(CompositeID id)
        {
            string name = null;
            IControl control;
            ControlsRwLock.EnterReadLock();
            if (_controlsByID.TryGetValue(id, out control))
            {
                name = (string)control.ControlName;
            }
            ControlsRwLock.ExitReadLock();
            return name;
        }

        public IControl GetControlObject(CompositeID id)
        {
            IControl control;
            _controlsByID.TryGetValue(id, out control);
            return control;
        }

        /// <summary>
        /// Safely gets the value of the <see cref="IControl"/> with <param name="id"/> from collection and returns and it's <code>StringValue</code> property
        /// </summary>
        /// <param name="id">ID of the control</param>
        public string GetStringValue(CompositeID id)
        {
            ControlsRwLock.EnterReadLock();
            _controlsByID.TryGetValue(id, out var control);
            if (control == null)
            {
                ControlsRwLock.ExitReadLock();
                return null;
            }
            var data = (string)control.ControlStrValue;
            ControlsRwLock.ExitReadLock();
            return data;
        }

        /// <summary>
        /// Sets control StringValue to given controlStrValue param and based on it deduce its numerical Value.
        /// </summary>
        public bool SetStringValue(CompositeID id, string controlStrValue)
        {
            ControlsRwLock.EnterWriteLock();
            if (!_controlsByID.ContainsKey(id))
            {
                ControlsRwLock.ExitWriteLock();
                return false;
            }
            _controlsByID[id].ControlStrValue = controlStrValue;
            ControlsRwLock.ExitWriteLock();
            return true;
        }
       
        #endregion
    }
}
