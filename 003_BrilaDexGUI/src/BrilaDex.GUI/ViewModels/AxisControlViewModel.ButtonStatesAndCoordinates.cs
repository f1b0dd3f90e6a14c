/*
 * Exposes axis-control button states, homing LED states and coordinate readouts as bindable
 * properties, each read live from _pmControlsService using a newly built ID object. Most getters
 * call IsActive, IsEnabled or GetValue on every read and hold no value of their own, so the view
 * only shows a change after PropertyChanged is raised for that property name. MCoordSelected is
 * the exception. It keeps its own backing field, writes the choice into the service and publishes
 * a ControlActionDone event. It then calls OnSetMCoordState for every key of
 * coordinatePropertiesByControl before notifying the view.
 */
using System;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Properties

        //GENERAL CONTROLS PROPERTIES
        public bool BtnZeroVState { get => _pmControlsService.IsActive(new BtnZeroVID()); set => RaisePropertyChanged(nameof(BtnZeroVState)); }
        /// <summary>
        /// Has no setter, so the enabled flag shown to the view only updates when a PropertyChanged
        /// notification with this name is raised.
        /// </summary>
        public bool BtnZeroVEnabled { get => _pmControlsService.IsEnabled(new BtnZeroVID()); }

        /// <summary>
        /// The setter ignores the assigned value and only raises PropertyChanged, so assigning
        /// anything just makes bindings read IsActive from the service again.
        /// </summary>
        public bool BtnZeroWState { get => _pmControlsService.IsActive(new BtnZeroWID()); set => RaisePropertyChanged(nameof(BtnZeroWState)); }
        public bool BtnZeroWEnabled { get => _pmControlsService.IsEnabled(new BtnZeroWID()); }

        /// <summary>
        /// The home button setters are empty, so a value pushed in by a two-way binding is
        /// discarded and the displayed state comes only from the service.
        /// </summary>
        public bool BtnHomeXState { get => _pmControlsService.IsActive(new BtnHomeXID()); set { } }
        public bool BtnHomeXEnabled { get => _pmControlsService.IsEnabled(new BtnHomeXID()); }
        public bool BtnHomeYState { get => _pmControlsService.IsActive(new BtnHomeYID()); set { } }
        public bool BtnHomeYEnabled { get => _pmControlsService.IsEnabled(new BtnHomeYID()); }
        public bool BtnHomeZState { get => _pmControlsService.IsActive(new BtnHomeZID()); set { } }
        public bool BtnHomeZEnabled { get => _pmControlsService.IsEnabled(new BtnHomeZID()); }
        public bool BtnHomeAState { get => _pmControlsService.IsActive(new BtnHomeAID()); set { } }
        public bool BtnHomeAEnabled { get => _pmControlsService.IsEnabled(new BtnHomeAID()); }
        public bool BtnHomeBState { get => _pmControlsService.IsActive(new BtnHomeBID()); set { } }
        public bool BtnHomeBEnabled { get => _pmControlsService.IsEnabled(new BtnHomeBID()); }
        public bool BtnHomeCState { get => _pmControlsService.IsActive(new BtnHomeCID()); set { } }
        public bool BtnHomeCEnabled { get => _pmControlsService.IsEnabled(new BtnHomeCID()); }
        public bool BtnHomeUState { get => _pmControlsService.IsActive(new BtnHomeUID()); set { } }
        public bool BtnHomeUEnabled { get => _pmControlsService.IsEnabled(new BtnHomeUID()); }
        public bool BtnHomeVState { get => _pmControlsService.IsActive(new BtnHomeVID()); set { } }
        public bool BtnHomeVEnabled { get => _pmControlsService.IsEnabled(new BtnHomeVID()); }
        public bool BtnHomeWState { get => _pmControlsService.IsActive(new BtnHomeWID()); set { } }
        public bool BtnHomeWEnabled { get => _pmControlsService.IsEnabled(new BtnHomeWID()); }

        //LedHomingX-W
        public bool LedHomingXState { get => _pmControlsService.IsActive(new LedHomingXID()); set => RaisePropertyChanged(nameof(LedHomingXState)); }
        /// <summary>
        /// Like the zero buttons, each LED setter discards its value and only raises a change
        /// notification, which triggers a fresh IsActive read.
        /// </summary>
        public bool LedHomingYState { get => _pmControlsService.IsActive(new LedHomingYID()); set => RaisePropertyChanged(nameof(LedHomingYState)); }
        public bool LedHomingZState { get => _pmControlsService.IsActive(new LedHomingZID()); set => RaisePropertyChanged(nameof(LedHomingZState)); }
        public bool LedHomingAState { get => _pmControlsService.IsActive(new LedHomingAID()); set => RaisePropertyChanged(nameof(LedHomingAState)); }
        public bool LedHomingBState { get => _pmControlsService.IsActive(new LedHomingBID()); set => RaisePropertyChanged(nameof(LedHomingBState)); }
        public bool LedHomingCState { get => _pmControlsService.IsActive(new LedHomingCID()); set => RaisePropertyChanged(nameof(LedHomingCState)); }
        public bool LedHomingUState { get => _pmControlsService.IsActive(new LedHomingUID()); set => RaisePropertyChanged(nameof(LedHomingUState)); }
        public bool LedHomingVState { get => _pmControlsService.IsActive(new LedHomingVID()); set => RaisePropertyChanged(nameof(LedHomingVState)); }
        public bool LedHomingWState { get => _pmControlsService.IsActive(new LedHomingWID()); set => RaisePropertyChanged(nameof(LedHomingWState)); }

        /// <summary>
        /// The empty setter means toggling the combined homing-and-zero button in the view never
        /// changes this property; its state is whatever the service reports.
        /// </summary>
        public bool BtnHomingAndZeroState { get => _pmControlsService.IsActive(new BtnHomingAndZeroID()); set { } }
        public bool BtnHomingAndZeroEnabled { get => _pmControlsService.IsEnabled(new BtnHomingAndZeroID()); }

        public bool BtnHomingState { get => _pmControlsService.IsActive(new BtnHomingID()); set { } }
        public bool BtnHomingEnabled { get => _pmControlsService.IsEnabled(new BtnHomingID()); }

        //BtnMCoord
        public bool MCoordSelected
        {
            // Unlike its neighbours, this getter reads the local mCoordSelected field rather than
            // the service, so the field decides what the toggle shows.
            get => mCoordSelected;
            set
            {
                // Assigning the current value does nothing: no service write, no event and no
                // notification. This also stops a binding echo from publishing the action twice.
                if (mCoordSelected != value)
                {
                    mCoordSelected = value;
                    // Maps true to 1 and false to 0. For example, checking the toggle stores 1
                    // under BtnMCoordID.
                    _pmControlsService.SetValue(new BtnMCoordID(), value == true ? 1 : 0);
                    // Publishes the same 0/1 value with an empty string and NoValueModification
                    // through ControlActionDone. It runs after the service write, so a subscriber
                    // that queries the service sees the new value.
                    ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(new BtnMCoordID(), value == true ? 1 : 0, "", CMDModifiers.NoValueModification)));

                    // Calls OnSetMCoordState for each control registered in
                    // coordinatePropertiesByControl so each coordinate display follows the new
                    // mode. If the dictionary is empty, only the toggle itself is notified.
                    foreach (var id in coordinatePropertiesByControl.Keys)
                    {
                        OnSetMCoordState(id);
                    }
                    // Raised last, once the service and every coordinate control have been
                    // updated.
                    RaisePropertyChanged(nameof(MCoordSelected));
                }
            }
        }

        /// <summary>
        /// The enabled flag comes from the service and does not depend on mCoordSelected.
        /// </summary>
        public bool BtnMCoordEnabled { get => _pmControlsService.IsEnabled(new BtnMCoordID()); }

        //BtnSoftLimits
        public bool BtnSoftLimitsState { get => _pmControlsService.IsActive(new BtnSoftLimitsID()); set { } }
        /// <summary>
        /// Like the other enabled flags, it is read-only and taken from the service on each read.
        /// </summary>
        public bool BtnSoftLimitsEnabled { get => _pmControlsService.IsEnabled(new BtnSoftLimitsID()); }

        //NumericTextboxes
        public double AxisXWorkCoord { get => _pmControlsService.GetValue(new AxisXWorkDimID()); }
        /// <summary>
        /// The work coordinate readouts are read-only and fetched from GetValue on every read, so
        /// they show new values only when a change notification is raised.
        /// </summary>
        public double AxisYWorkCoord { get => _pmControlsService.GetValue(new AxisYWorkDimID()); }
        public double AxisZWorkCoord { get => _pmControlsService.GetValue(new AxisZWorkDimID()); }
        public double AxisAWorkCoord { get => _pmControlsService.GetValue(new AxisAWorkDimID()); }
        public double AxisBWorkCoord { get => _pmControlsService.GetValue(new AxisBWorkDimID()); }
        public double AxisCWorkCoord { get => _pmControlsService.GetValue(new AxisCWorkDimID()); }
        public double AxisUWorkCoord { get => _pmControlsService.GetValue(new AxisUWorkDimID()); }
        public double AxisVWorkCoord { get => _pmControlsService.GetValue(new AxisVWorkDimID()); }
        public double AxisWWorkCoord { get => _pmControlsService.GetValue(new AxisWWorkDimID()); }

        /// <summary>
        /// The machine coordinates use separate IDs from the work coordinates, so the two sets of
        /// readouts are fetched independently.
        /// </summary>
        public double AxisXMachineCoord { get => _pmControlsService.GetValue(new AxisXMachineDimID()); }
        public double AxisYMachineCoord { get => _pmControlsService.GetValue(new AxisYMachineDimID()); }
        public double AxisZMachineCoord { get => _pmControlsService.GetValue(new AxisZMachineDimID()); }
        public double AxisAMachineCoord { get => _pmControlsService.GetValue(new AxisAMachineDimID()); }
        public double AxisBMachineCoord { get => _pmControlsService.GetValue(new AxisBMachineDimID()); }
        public double AxisCMachineCoord { get => _pmControlsService.GetValue(new AxisCMachineDimID()); }
        public double AxisUMachineCoord { get => _pmControlsService.GetValue(new AxisUMachineDimID()); }
        public double AxisVMachineCoord { get => _pmControlsService.GetValue(new AxisVMachineDimID()); }
        public double AxisWMachineCoord { get => _pmControlsService.GetValue(new AxisWMachineDimID()); }

        /// <summary>
        /// Work offsets are exposed for only four axes, X, Y, Z and A, while the coordinate
        /// readouts cover all nine.
        /// </summary>
        public double AxisXWorkOffset { get => _pmControlsService.GetValue(new AxisXWorkOffsetID()); }
        public double AxisYWorkOffset { get => _pmControlsService.GetValue(new AxisYWorkOffsetID()); }
        public double AxisZWorkOffset { get => _pmControlsService.GetValue(new AxisZWorkOffsetID()); }
        public double AxisAWorkOffset { get => _pmControlsService.GetValue(new AxisAWorkOffsetID()); }

        #endregion
    }
}
