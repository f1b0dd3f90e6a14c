/*
 * Exposes plasma regulation parameters held in a PmControls instance to a WPF view as bindable
 * properties, and turns user edits and +/- button presses into ControlAction events. Every getter
 * reads live from PmControls, so the view model keeps no copy of any parameter value. Value
 * setters only publish ControlActionDone and then ask the view to re-read. The +/- actions write 1
 * to the button control in PmControls and also publish that action. Changes made on the core side
 * come back through the handler exposed by ControlsUpdatedEventHandler: it looks up each updated
 * composite id in the mapping table built at construction and raises PropertyChanged for the
 * mapped property names.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using System.Windows.Input;
using System.ComponentModel;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Constants;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Plasma.ViewModels.Managers;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class RegulationParamsViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        // control action event publisher
        public event EventHandler<Shared.Models.EventArgs<ControlAction>> ControlActionDone;
        
        // controls updated event from the core
        public EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            // Returns the delegate created once in the constructor, so every read gives the same
            // instance to subscribe and later unsubscribe. It is null when the constructor ran in
            // design mode.
            get { return _controlsUpdatedHandler; }
        }
        /// <summary>
        /// Readonly, so it can only be set in the constructor; it wraps
        /// MainVM_ControlsUpdatedEventHandler bound to this instance.
        /// </summary>
        private readonly EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> _controlsUpdatedHandler;

        // mapping table between [key = composite id of a control from PM Core] and [value = list of the properties of this main view model that need to be updated upon value change in the respective control]
        readonly Dictionary<CompositeID, string[]> _vmPropertyNamesByCID;

        // reference to the PM core control manager
        readonly PmControls _pmControls;

        /// <summary>
        /// event handler for the updated controls from the core. if a ui control from the scrpt table aslo exists in the event then update the relevant view model property
        /// </summary>
        void MainVM_ControlsUpdatedEventHandler(object sender, Shared.Models.EventArgs<HashSet<CompositeID>> e)
        {
            // for each ui control which has been updated by the core's event updater***
            foreach (var cid in _vmPropertyNamesByCID.Keys)
            {
                // Each mapped key is probed in the incoming HashSet, so the cost grows with the
                // size of the mapping table, not the size of the update. Ids in the update that
                // have no mapping are ignored. e.Data must not be null, since Contains is called
                // on it.
                if (e.Data.Contains(cid))
                {
                    // A value or increment id maps to one name and a button id maps to two, raised
                    // in array order. Example: an update containing PlasmaBtnVoltageDesiredMinusID
                    // raises BtnVoltageDesiredMinusState, then BtnVoltageDesiredMinusEnabled, and
                    // the view re-reads both getters from PmControls.
                    for (int i = 0; i < _vmPropertyNamesByCID[cid].Length; i++)
                    {
                        // update the relevant bindings so the wpf view updates its control, these changes are one-way only and changes do not propagate two-way to the core***
                        RaisePropertyChanged(_vmPropertyNamesByCID[cid][i]);
                    }
                }
            }
        }

        /// <summary>
        /// Bound by the view to the + buttons. The command parameter is typed as
        /// CuttingParameterType and is handed to ParameterPlus, which chooses the parameter to
        /// step.
        /// </summary>
        public ICommand ParameterPlusCommand
        {
            get
            {
                // Created on first read and cached in the backing field, so later reads return the
                // same command. No CanExecute is given, so the command stays executable and each
                // action checks its Enabled property instead.
                if (_parameterPlusAction == null)
                    _parameterPlusAction = new RelayCommand<CuttingParameterType>(ParameterPlus);
                return _parameterPlusAction;
            }
        }
        /// <summary>
        /// Backing field for ParameterPlusCommand; it stays null until the getter first runs.
        /// </summary>
        private ICommand _parameterPlusAction;

        /// <summary>
        /// Same lazily cached pattern as ParameterPlusCommand, routed to ParameterMinus for the -
        /// buttons.
        /// </summary>
        public ICommand ParameterMinusCommand
        {
            get
            {
                if (_parameterMinusAction == null)
                    _parameterMinusAction = new RelayCommand<CuttingParameterType>(ParameterMinus);
                return _parameterMinusAction;
            }
        }
        private ICommand _parameterMinusAction;

        /// <summary>
        /// Dispatches a + press to the action for the given parameter. Each action checks whether
        /// the button is enabled before it writes anything, so a press on a disabled button ends
        /// inside that action.
        /// </summary>
        void ParameterPlus(CuttingParameterType param)
        {
            switch (param)
            {
                case CuttingParameterType.VoltageExcess:
                    VoltageExcessPlus();
                    break;
                case CuttingParameterType.VoltageDesired:
                    VoltageDesiredPlus();
                    break;
                case CuttingParameterType.VoltageDivider:
                    VoltageDividerPlus();
                    break;
                case CuttingParameterType.SmartBurnHeight:
                    SmartBurnHeightPlus();
                    break;
                case CuttingParameterType.TubeDiameter:
                    TubeDiameterPlus();
                    break;
                case CuttingParameterType.ArcSlowdownRadius:
                    ArcSlowdownRadiusPlus();
                    break;
                case CuttingParameterType.ArcSlowdownPercent:
                    ArcSlowdownPercentPlus();
                    break;
                case CuttingParameterType.RegulationDelay:
                    RegulationDelayPlus();
                    break;
                case CuttingParameterType.RegulationSpeedMin:
                    RegulationSpeedMinPlus();
                    break;
                case CuttingParameterType.RegulationSpeed:
                    RegulationSpeedPlus();
                    break;
                // A CuttingParameterType value with no case here is logged at error level and
                // otherwise ignored. A new parameter needs a case both here and in ParameterMinus.
                default:
                    PMExceptionHandler.LogMessage("Missing a switch type in ParameterPlusCommand:" + param, PMExceptionHandler.Level.ErrorLevel);
                    break;
            }
        }

        /// <summary>
        /// Matches ParameterPlus for - presses. The case order differs, but each parameter reaches
        /// its own Minus action.
        /// </summary>
        void ParameterMinus(CuttingParameterType param)
        {
            switch (param)
            {
                case CuttingParameterType.VoltageExcess:
                    VoltageExcessMinus();
                    break;
                case CuttingParameterType.VoltageDesired:
                    VoltageDesiredMinus();
                    break;
                case CuttingParameterType.VoltageDivider:
                    VoltageDividerMinus();
                    break;
                case CuttingParameterType.SmartBurnHeight:
                    SmartBurnHeightMinus();
                    break;
                case CuttingParameterType.TubeDiameter:
                    TubeDiameterMinus();
                    break;
                case CuttingParameterType.ArcSlowdownRadius:
                    ArcSlowdownRadiusMinus();
                    break;
                case CuttingParameterType.ArcSlowdownPercent:
                    ArcSlowdownPercentMinus();
                    break;
                case CuttingParameterType.RegulationDelay:
                    RegulationDelayMinus();
                    break;
                case CuttingParameterType.RegulationSpeed:
                    RegulationSpeedMinus();
                    break;
                case CuttingParameterType.RegulationSpeedMin:
                    RegulationSpeedMinMinus();
                    break; 
                // Unhandled values are logged at error level and ignored, just as in
                // ParameterPlus.
                default:
                    PMExceptionHandler.LogMessage("Missing a switch type in ParameterPlusCommand:" + param, PMExceptionHandler.Level.ErrorLevel);
                    break;
            }
        }

        #region [ +/- button actions ]

        /// <summary>
        /// Each +/- action below follows the same steps. It returns early if PmControls reports the
        /// button disabled. Otherwise it writes 1 to the button control, raises PropertyChanged for
        /// the matching State property, and publishes the same id and value through
        /// ControlActionDone.
        /// </summary>
        void VoltageDesiredMinus()
        {
            // Checked here because the command has no CanExecute. A press on a disabled button
            // changes nothing in PmControls and publishes no event.
            if (!BtnVoltageDesiredMinusEnabled) return;
            // The write comes before the State notification, so the State getter that the view
            // re-reads sees the button as set by this press.
            _pmControls.SetValue(PMID.PlasmaBtnVoltageDesiredMinusID, 1d);
            RaisePropertyChanged("BtnVoltageDesiredMinusState");
            // Subscribers receive exactly the id and value that were just written to PmControls.
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDesiredMinusID, 1d)));
        }

        /// <summary>
        /// Same steps as VoltageDesiredMinus, using the plus button id and its own Enabled and
        /// State properties.
        /// </summary>
        void VoltageDesiredPlus()
        {
            if (!BtnVoltageDesiredPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnVoltageDesiredPlusID, 1d);
            RaisePropertyChanged("BtnVoltageDesiredPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDesiredPlusID, 1d)));
        }

        void VoltageExcessMinus()
        {
            if (!BtnVoltageExcessMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnVoltageExcessMinusID, 1d);
            RaisePropertyChanged("BtnVoltageExcessMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageExcessMinusID, 1d)));
        }

        void VoltageExcessPlus()
        {
            if (!BtnVoltageExcessPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnVoltageExcessPlusID, 1d);
            RaisePropertyChanged("BtnVoltageExcessPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageExcessPlusID, 1d)));
        }

        void VoltageDividerMinus()
        {
            if (!BtnVoltageDividerMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnVoltageDividerMinusID, 1d);
            RaisePropertyChanged("BtnVoltageDividerMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDividerMinusID, 1d)));
        }

        void VoltageDividerPlus()
        {
            if (!BtnVoltageDividerPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnVoltageDividerPlusID, 1d);
            RaisePropertyChanged("BtnVoltageDividerPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDividerPlusID, 1d)));
        }

        /// <summary>
        /// The regulation delay buttons follow the same gate, write, notify and publish order as
        /// the voltage buttons above.
        /// </summary>
        void RegulationDelayMinus()
        {
            if (!BtnRegulationDelayMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationDelayMinusID, 1d);
            RaisePropertyChanged("BtnRegulationDelayMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationDelayMinusID, 1d)));
        }

        void RegulationDelayPlus()
        {
            if (!BtnRegulationDelayPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationDelayPlusID, 1d);
            RaisePropertyChanged("BtnRegulationDelayPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationDelayPlusID, 1d)));
        }

        void SmartBurnHeightMinus()
        {
            if (!BtnSmartBurnHeightMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnSmartBurnHeightMinusID, 1d);
            RaisePropertyChanged("BtnSmartBurnHeightMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnSmartBurnHeightMinusID, 1d)));
        }

        void SmartBurnHeightPlus()
        {
            if (!BtnSmartBurnHeightPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnSmartBurnHeightPlusID, 1d);
            RaisePropertyChanged("BtnSmartBurnHeightPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnSmartBurnHeightPlusID, 1d)));
        }

        void RegulationSpeedMinus()
        {
            if (!BtnRegulationSpeedMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationSpeedMinusID, 1d);
            RaisePropertyChanged("BtnRegulationSpeedMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationSpeedMinusID, 1d)));
        }

        void RegulationSpeedPlus()
        {
            if (!BtnRegulationSpeedPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationSpeedPlusID, 1d);
            RaisePropertyChanged("BtnRegulationSpeedPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationSpeedPlusID, 1d)));
        }

        /// <summary>
        /// RegulationSpeedMin has its own button ids, separate from RegulationSpeed, so each of the
        /// two parameters is stepped on its own.
        /// </summary>
        void RegulationSpeedMinMinus()
        {
            if (!BtnRegulationSpeedMinMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationSpeedMinMinusID, 1d);
            RaisePropertyChanged("BtnRegulationSpeedMinMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationSpeedMinMinusID, 1d)));
        }

        void RegulationSpeedMinPlus()
        {
            if (!BtnRegulationSpeedMinPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnRegulationSpeedMinPlusID, 1d);
            RaisePropertyChanged("BtnRegulationSpeedMinPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnRegulationSpeedMinPlusID, 1d)));
        }

        /// <summary>
        /// The tube diameter actions use the PMID pipe diameter button ids; the mapping table ties
        /// those same ids back to the BtnTubeDiameter property names.
        /// </summary>
        void TubeDiameterMinus()
        {
            if (!BtnTubeDiameterMinusEnabled) return;
            _pmControls.SetValue(PMID.BtnPipeDiameterMinusID, 1d);
            RaisePropertyChanged("BtnTubeDiameterMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnPipeDiameterMinusID, 1d)));
        }

        void TubeDiameterPlus()
        {
            if (!BtnTubeDiameterPlusEnabled) return;
            _pmControls.SetValue(PMID.BtnPipeDiameterPlusID, 1d);
            RaisePropertyChanged("BtnTubeDiameterPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnPipeDiameterPlusID, 1d)));
        }

        /// <summary>
        /// Arc slowdown radius uses ids ending in Id; the button write is the plain value 1, like
        /// every other button.
        /// </summary>
        void ArcSlowdownRadiusMinus()
        {
            if (!BtnArcSlowdownRadiusMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnArcSlowdownRadiusMinusId, 1d);
            RaisePropertyChanged("BtnArcSlowdownRadiusMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnArcSlowdownRadiusMinusId, 1d)));
        }

        void ArcSlowdownRadiusPlus()
        {
            if (!BtnArcSlowdownRadiusPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnArcSlowdownRadiusPlusId, 1d);
            RaisePropertyChanged("BtnArcSlowdownRadiusPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnArcSlowdownRadiusPlusId, 1d)));
        }

        /// <summary>
        /// The button still receives the raw value 1. The /100 scaling that the ArcSlowdownPercent
        /// property applies is not used for button presses.
        /// </summary>
        void ArcSlowdownPercentMinus()
        {
            if (!BtnArcSlowdownPercentMinusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnArcSlowdownPercentMinusId, 1d);
            RaisePropertyChanged("BtnArcSlowdownPercentMinusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnArcSlowdownPercentMinusId, 1d)));
        }

        void ArcSlowdownPercentPlus()
        {
            if (!BtnArcSlowdownPercentPlusEnabled) return;
            _pmControls.SetValue(PMID.PlasmaBtnArcSlowdownPercentPlusId, 1d);
            RaisePropertyChanged("BtnArcSlowdownPercentPlusState");
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnArcSlowdownPercentPlusId, 1d)));
        }

        #endregion

        /// <summary>
        /// procedure to populate a mapping table that associates the composite id of a control from the PM core with its respective view binding in the view model
        /// </summary>
        Dictionary<CompositeID, string[]> PopulatePropertyMapping()
        {
            // Returns the table already stored in the field if there is one. When called from the
            // constructor the field is still null, so a new table is built there.
            if (_vmPropertyNamesByCID != null) return _vmPropertyNamesByCID;

            // Built locally and returned, because the readonly field can only be assigned in the
            // constructor. Add throws ArgumentException on a repeated key, so each CompositeID may
            // appear only once; a name that must react to two ids has to be listed under both.
            var retVal = new Dictionary<CompositeID, string[]>();

            // Each value or increment id maps to the one property whose getter reads that same id
            // from PmControls.
            retVal.Add(PMID.PlasmaVoltageDesiredID, new string[] { "VoltageDesired" });
            retVal.Add(PMID.PlasmaVoltageDesiredIncValID, new string[] { "VoltageDesiredIncValue" });

            retVal.Add(PMID.PlasmaVoltageExcessID, new string[] { "VoltageExcess" });
            retVal.Add(PMID.PlasmaVoltageExcessIncValID, new string[] { "VoltageExcessIncValue" });

            retVal.Add(PMID.PlasmaVoltageDividerID, new string[] { "VoltageDivider" });
            retVal.Add(PMID.PlasmaVoltageDividerIncValID, new string[] { "VoltageDividerIncValue" });

            retVal.Add(PMID.PlasmaRegulationDelayID, new string[] { "RegulationDelay" });
            retVal.Add(PMID.PlasmaRegulationDelayIncValID, new string[] { "RegulationDelayIncValue" });

            retVal.Add(PMID.PlasmaSmartBurnHeightID, new string[] { "SmartBurnHeight" });
            retVal.Add(PMID.PlasmaSmartBurnHeightIncValID, new string[] { "SmartBurnHeightIncValue" });

            retVal.Add(PMID.PlasmaRegulationSpeedID, new string[] { "RegulationSpeed" });
            retVal.Add(PMID.PlasmaRegulationSpeedIncValID, new string[] { "RegulationSpeedIncValue" });  

            retVal.Add(PMID.PlasmaRegulationSpeedMinID, new string[] { "RegulationSpeedMin" });
            retVal.Add(PMID.PlasmaRegulationSpeedMinIncValID, new string[] { "RegulationSpeedMinIncValue" });

            retVal.Add(PMID.PipeDiameterID, new string[] { "TubeDiameter" });
            retVal.Add(PMID.PipeDiameterIncValID, new string[] { "TubeDiameterIncValue" });

            retVal.Add(PMID.PlasmaArcSlowdownRadiusId, new string[] { "ArcSlowdownRadius" });
            retVal.Add(PMID.PlasmaArcSlowdownRadiusIncValId, new string[] { "ArcSlowdownRadiusIncValue" });

            retVal.Add(PMID.PlasmaArcSlowdownPercentId, new string[] { "ArcSlowdownPercent" });
            retVal.Add(PMID.PlasmaArcSlowdownPercentIncValId, new string[] { "ArcSlowdownPercentIncValue" });

            // Button ids map to both their State and Enabled properties, so a single core update
            // refreshes both whether the button is active and whether it can be pressed.
            retVal.Add(PMID.PlasmaBtnVoltageDesiredMinusID, new string[] { "BtnVoltageDesiredMinusState", "BtnVoltageDesiredMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnVoltageDesiredPlusID, new string[] { "BtnVoltageDesiredPlusState", "BtnVoltageDesiredPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnVoltageExcessMinusID, new string[] { "BtnVoltageExcessMinusState", "BtnVoltageExcessMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnVoltageExcessPlusID, new string[] { "BtnVoltageExcessPlusState", "BtnVoltageExcessPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnVoltageDividerMinusID, new string[] { "BtnVoltageDividerMinusState", "BtnVoltageDividerMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnVoltageDividerPlusID, new string[] { "BtnVoltageDividerPlusState", "BtnVoltageDividerPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnRegulationDelayMinusID, new string[] { "BtnRegulationDelayMinusState", "BtnRegulationDelayMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnRegulationDelayPlusID, new string[] { "BtnRegulationDelayPlusState", "BtnRegulationDelayPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnSmartBurnHeightMinusID, new string[] { "BtnSmartBurnHeightMinusState", "BtnSmartBurnHeightMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnSmartBurnHeightPlusID, new string[] { "BtnSmartBurnHeightPlusState", "BtnSmartBurnHeightPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnRegulationSpeedMinusID, new string[] { "BtnRegulationSpeedMinusState", "BtnRegulationSpeedMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnRegulationSpeedPlusID, new string[] { "BtnRegulationSpeedPlusState", "BtnRegulationSpeedPlusEnabled" });

            retVal.Add(PMID.PlasmaBtnRegulationSpeedMinMinusID, new string[] { "BtnRegulationSpeedMinMinusState", "BtnRegulationSpeedMinMinusEnabled" });
            retVal.Add(PMID.PlasmaBtnRegulationSpeedMinPlusID, new string[] { "BtnRegulationSpeedMinPlusState", "BtnRegulationSpeedMinPlusEnabled" });

            // Here Enabled is listed before State; the order only decides which PropertyChanged is
            // raised first.
            retVal.Add(PMID.BtnPipeDiameterMinusID, new string[] { "BtnTubeDiameterMinusEnabled", "BtnTubeDiameterMinusState" });
            retVal.Add(PMID.BtnPipeDiameterPlusID, new string[] { "BtnTubeDiameterPlusEnabled", "BtnTubeDiameterPlusState" });

            retVal.Add(PMID.PlasmaBtnArcSlowdownRadiusMinusId, new string[] { "BtnArcSlowdownRadiusMinusEnabled", "BtnArcSlowdownRadiusMinusState" });
            retVal.Add(PMID.PlasmaBtnArcSlowdownRadiusPlusId, new string[] { "BtnArcSlowdownRadiusPlusEnabled", "BtnArcSlowdownRadiusPlusState" });

            retVal.Add(PMID.PlasmaBtnArcSlowdownPercentMinusId, new string[] { "BtnArcSlowdownPercentMinusEnabled", "BtnArcSlowdownPercentMinusState" });
            retVal.Add(PMID.PlasmaBtnArcSlowdownPercentPlusId, new string[] { "BtnArcSlowdownPercentPlusEnabled", "BtnArcSlowdownPercentPlusState" });

            // The names are plain strings checked by nothing at compile time. Renaming a property
            // without changing this table stops the core's updates for that id from reaching the
            // view under the new name.
            return retVal;
        }

        #region [ properties ]

        // +/- buttons for desired voltage param

        public bool BtnVoltageDesiredMinusState
        {
            // Reports whether PmControls currently holds the button as active; the view model
            // stores no state of its own.
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageDesiredMinusID);
            }
            // Values written by a binding are dropped, so the next read returns the core state
            // again. The same holds for every State setter below.
            set { /* no nothing */ }
        }
        /// <summary>
        /// Get-only. It also gates VoltageDesiredMinus, and it is re-read whenever the core reports
        /// this button id.
        /// </summary>
        public bool BtnVoltageDesiredMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDesiredMinusID);
            }
        }

        public bool BtnVoltageDesiredPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageDesiredPlusID);
            }
            set { /* no nothing */ }
        }
        /// <summary>
        /// The + button's enabled flag, read from PmControls on each get and also checked by
        /// VoltageDesiredPlus.
        /// </summary>
        public bool BtnVoltageDesiredPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDesiredPlusID);
            }

        }

        /// <summary>
        /// Reads the current value from PmControls on every get. The setter never writes PmControls
        /// itself.
        /// </summary>
        public double VoltageDesired
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageDesiredID);
            }
            set
            {
                // A difference smaller than SharedConstants.DoubleValueDifference counts as no
                // change and publishes nothing. This also keeps a binding that writes back the
                // value it just read from sending it to the core again.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageDesiredID) - value) < SharedConstants.DoubleValueDifference)) return;
                // The new value is only published here; PmControls is not written by this setter.
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageDesiredID, value)));
                // The view re-reads the getter, which returns the core's value. If the core has
                // not yet applied the published change, the view shows the previous value.
                RaisePropertyChanged("VoltageDesired");
            }
        }

        /// <summary>
        /// The increment step is handled like the parameter itself, with its own id, comparison and
        /// event.
        /// </summary>
        public double VoltageDesiredIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageDesiredIncValID);
            }
            set
            {
                // The increment is compared against its own core value, not against
                // VoltageDesired.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageDesiredIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageDesiredIncValID, value)));
                RaisePropertyChanged("VoltageDesiredIncValue");
            }
        }


        // +/- buttons for excess voltage param

        public bool BtnVoltageExcessMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageExcessMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnVoltageExcessMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageExcessMinusID);
            }
        }

        public bool BtnVoltageExcessPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageExcessPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnVoltageExcessPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageExcessPlusID);
            }

        }

        /// <summary>
        /// Same pattern as VoltageDesired: read live from the core, publish only on a real change,
        /// then notify.
        /// </summary>
        public double VoltageExcess
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageExcessID);
            }
            set
            {
                // The tolerance check here is in the same units that PmControls stores, because no
                // scaling is applied to this parameter.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageExcessID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageExcessID, value)));
                RaisePropertyChanged("VoltageExcess");
            }
        }

        public double VoltageExcessIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageExcessIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageExcessIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageExcessIncValID, value)));
                RaisePropertyChanged("VoltageExcessIncValue");
            }
        }


        // +/- buttons for divider voltage param

        public bool BtnVoltageDividerMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageDividerMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnVoltageDividerMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDividerMinusID);
            }
        }

        public bool BtnVoltageDividerPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnVoltageDividerPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnVoltageDividerPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDividerPlusID);
            }

        }

        /// <summary>
        /// VoltageDivider reads and publishes PMID.PlasmaVoltageDividerID, the same id the mapping
        /// table links to this property name.
        /// </summary>
        public double VoltageDivider
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageDividerID);
            }
            set
            {
                // Equal values within the tolerance return before any event is raised, so the
                // notification below fires only after a publish.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageDividerID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageDividerID, value)));
                RaisePropertyChanged("VoltageDivider");
            }
        }

        public double VoltageDividerIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaVoltageDividerIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaVoltageDividerIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaVoltageDividerIncValID, value)));
                RaisePropertyChanged("VoltageDividerIncValue");
            }
        }


        // +/- buttons for regulation delay param

        public bool BtnRegulationDelayMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationDelayMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationDelayMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationDelayMinusID);
            }
        }

        public bool BtnRegulationDelayPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationDelayPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationDelayPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationDelayPlusID);
            }

        }

        /// <summary>
        /// RegulationDelay is passed through unscaled, in whatever units PmControls holds.
        /// </summary>
        public double RegulationDelay
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationDelayID);
            }
            set
            {
                // Same early return on a near-equal value as the other setters.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationDelayID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationDelayID, value)));
                RaisePropertyChanged("RegulationDelay");
            }
        }

        public double RegulationDelayIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationDelayIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationDelayIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationDelayIncValID, value)));
                RaisePropertyChanged("RegulationDelayIncValue");
            }
        }


        // +/- buttons for smart burn height

        public bool BtnSmartBurnHeightMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnSmartBurnHeightMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnSmartBurnHeightMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnSmartBurnHeightMinusID);
            }
        }

        public bool BtnSmartBurnHeightPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnSmartBurnHeightPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnSmartBurnHeightPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnSmartBurnHeightPlusID);
            }

        }

        /// <summary>
        /// The smart burn height value and its increment each have their own id and event, like
        /// every other parameter pair.
        /// </summary>
        public double SmartBurnHeight
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaSmartBurnHeightID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaSmartBurnHeightID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaSmartBurnHeightID, value)));
                RaisePropertyChanged("SmartBurnHeight");
            }
        }

        public double SmartBurnHeightIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaSmartBurnHeightIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaSmartBurnHeightIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaSmartBurnHeightIncValID, value)));
                RaisePropertyChanged("SmartBurnHeightIncValue");
            }
        }


        // +/- buttons for regulation speed

        public bool BtnRegulationSpeedMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationSpeedMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationSpeedMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationSpeedMinusID);
            }
        }

        public bool BtnRegulationSpeedPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationSpeedPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationSpeedPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationSpeedPlusID);
            }

        }

        /// <summary>
        /// RegulationSpeed is kept separate from RegulationSpeedMin; each reads and publishes only
        /// its own id.
        /// </summary>
        public double RegulationSpeed
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationSpeedID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationSpeedID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationSpeedID, value)));
                RaisePropertyChanged("RegulationSpeed");
            }
        }

        public double RegulationSpeedIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationSpeedIncValID);
            }
            set
            {
                // The increment is compared in raw core units, with no percent scaling.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationSpeedIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationSpeedIncValID, value)));
                RaisePropertyChanged("RegulationSpeedIncValue");
            }
        }


        // +/- buttons for regulation speed min

        public bool BtnRegulationSpeedMinMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationSpeedMinMinusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationSpeedMinMinusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationSpeedMinMinusID);
            }
        }

        public bool BtnRegulationSpeedMinPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnRegulationSpeedMinPlusID);
            }
            set { /* no nothing */ }
        }
        public bool BtnRegulationSpeedMinPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnRegulationSpeedMinPlusID);
            }
        }

        /// <summary>
        /// Reads and publishes PMID.PlasmaRegulationSpeedMinID, which the mapping table ties to
        /// this name.
        /// </summary>
        public double RegulationSpeedMin
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationSpeedMinID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationSpeedMinID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationSpeedMinID, value)));
                RaisePropertyChanged("RegulationSpeedMin");
            }
        }

        public double RegulationSpeedMinIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaRegulationSpeedMinIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaRegulationSpeedMinIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRegulationSpeedMinIncValID, value)));
                RaisePropertyChanged("RegulationSpeedMinIncValue");
            }
        }


        // +/- buttons for tube diameter


        public bool BtnTubeDiameterMinusEnabled
        {
            // For tube diameter the Enabled properties come before State, and all four properties
            // read the pipe diameter button ids.
            get
            {
                return _pmControls.IsEnabled(PMID.BtnPipeDiameterMinusID);
            }
        }

        public bool BtnTubeDiameterPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.BtnPipeDiameterPlusID);
            }
        }

        /// <summary>
        /// Reports whether the pipe diameter minus button is active in PmControls; any value
        /// written by a binding is discarded.
        /// </summary>
        public bool BtnTubeDiameterMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.BtnPipeDiameterMinusID);
            }
            set { /* no nothing */ }
        }

        public bool BtnTubeDiameterPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.BtnPipeDiameterPlusID);
            }
            set { /* no nothing */ }
        }

        /// <summary>
        /// TubeDiameter reads and publishes PMID.PipeDiameterID; the mapping table ties this
        /// property name to that same id.
        /// </summary>
        public double TubeDiameter
        {
            get
            {
                return _pmControls.GetValue(PMID.PipeDiameterID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PipeDiameterID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PipeDiameterID, value)));
                RaisePropertyChanged("TubeDiameter");
            }
        }

        /// <summary>
        /// Publishes PMID.PipeDiameterIncValID; the view sees the new step only after the core
        /// reports that id.
        /// </summary>
        public double TubeDiameterIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PipeDiameterIncValID);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PipeDiameterIncValID) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PipeDiameterIncValID, value)));
                RaisePropertyChanged("TubeDiameterIncValue");
            }
        }


        // +/- buttons for arc slowdown radius

        public bool BtnArcSlowdownRadiusMinusEnabled
        {
            // Read from PmControls and also used by ArcSlowdownRadiusMinus to reject presses.
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnArcSlowdownRadiusMinusId);
            }
        }

        public bool BtnArcSlowdownRadiusPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnArcSlowdownRadiusPlusId);
            }
        }

        public bool BtnArcSlowdownRadiusMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnArcSlowdownRadiusMinusId);
            }
            set { /* no nothing */ }
        }

        public bool BtnArcSlowdownRadiusPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnArcSlowdownRadiusPlusId);
            }
            set { /* no nothing */ }
        }

        /// <summary>
        /// Arc slowdown radius is passed through unscaled, unlike the arc slowdown percent values
        /// below.
        /// </summary>
        public double ArcSlowdownRadius
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaArcSlowdownRadiusId);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaArcSlowdownRadiusId) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaArcSlowdownRadiusId, value)));
                RaisePropertyChanged("ArcSlowdownRadius");
            }
        }

        /// <summary>
        /// The radius increment has its own id, event and tolerance check.
        /// </summary>
        public double ArcSlowdownRadiusIncValue
        {
            get
            {
                return _pmControls.GetValue(PMID.PlasmaArcSlowdownRadiusIncValId);
            }
            set
            {
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaArcSlowdownRadiusIncValId) - value) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaArcSlowdownRadiusIncValId, value)));
                RaisePropertyChanged("ArcSlowdownRadiusIncValue");
            }
        }


        // +/- buttons for arc slowdown percent
        public bool BtnArcSlowdownPercentMinusEnabled
        {
            // Gates ArcSlowdownPercentMinus and is refreshed when the core reports the matching
            // button id.
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnArcSlowdownPercentMinusId);
            }
        }

        public bool BtnArcSlowdownPercentPlusEnabled
        {
            get
            {
                return _pmControls.IsEnabled(PMID.PlasmaBtnArcSlowdownPercentPlusId);
            }
        }

        public bool BtnArcSlowdownPercentMinusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnArcSlowdownPercentMinusId);
            }
            set { /* no nothing */ }
        }

        public bool BtnArcSlowdownPercentPlusState
        {
            get
            {
                return _pmControls.IsActive(PMID.PlasmaBtnArcSlowdownPercentPlusId);
            }
            set { /* no nothing */ }
        }

        /// <summary>
        /// The core holds this parameter as a fraction and the view shows it as a percentage, so
        /// the getter and the setter both scale by 100.
        /// </summary>
        public double ArcSlowdownPercent
        {
            get
            {
                // Example: a core value of 0.35 is shown as 35.
                return _pmControls.GetValue(PMID.PlasmaArcSlowdownPercentId) * 100;
            }
            set
            {
                // Example: the user enters 35, so targetValue is 0.35, and that fraction is what
                // gets compared and published.
                double targetValue = value / 100;
                // The tolerance is applied in core units after scaling. A change in the percentage
                // therefore has to reach 100 times SharedConstants.DoubleValueDifference before it
                // is published.
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaArcSlowdownPercentId) - targetValue) < SharedConstants.DoubleValueDifference)) return;
                // The published value is the fraction, not the percentage typed in the view.
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaArcSlowdownPercentId, targetValue)));
                // The view re-reads the getter, which multiplies the core value by 100 again.
                RaisePropertyChanged("ArcSlowdownPercent");
            }
        }

        public double ArcSlowdownPercentIncValue
        {
            get
            {
                // The increment uses the same fraction-to-percent scaling. Example: a core step of
                // 0.05 shows as 5.
                return _pmControls.GetValue(PMID.PlasmaArcSlowdownPercentIncValId) * 100;
            }
            set
            {
                // Scaled back to a fraction before the comparison and the publish, matching
                // ArcSlowdownPercent.
                double targetValue = value / 100;
                if ((Math.Abs(_pmControls.GetValue(PMID.PlasmaArcSlowdownPercentIncValId) - targetValue) < SharedConstants.DoubleValueDifference)) return;
                ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaArcSlowdownPercentIncValId, targetValue)));
                RaisePropertyChanged("ArcSlowdownPercentIncValue");
            }
        }

        #endregion

		#region [Construction and startup code]

        /// <summary>
        /// Sets up the view model in a fixed order: first the mapping table, then PmControls from
        /// the container, then the update handler, which relies on both.
        /// </summary>
        public RegulationParamsViewModel()
        {
            // Called before the design-time check, so it also runs in the designer.
            PopulativeMethodsSwitcherViewModel.ActivatePopulativeMethods();
            // In the designer the mapping table, PmControls and the handler stay null.
            // ControlsUpdatedEventHandler then returns null, and any getter that reaches
            // PmControls would throw NullReferenceException.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Assigned here because the field is readonly. PopulatePropertyMapping sees the
                // field still null and builds a fresh table.
                _vmPropertyNamesByCID = PopulatePropertyMapping();
                // Resolved from SimpleIoc.Default, so a PmControls instance must be resolvable
                // from that container when this constructor runs.
                _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
                // Assigned last. The method group becomes a delegate bound to this instance, and
                // it reads the mapping table set above.
                _controlsUpdatedHandler = MainVM_ControlsUpdatedEventHandler;
            }
        }
		#endregion
	}
}
