/*
 * A view model for an igniter panel that reads and writes control state through the shared
 * PmControls instance from the IoC container. Button properties query pmControls on every read.
 * ControlsUpdatedEventHandler re-raises PropertyChanged for the property names mapped to each
 * updated control ID. The two commands write 1.0 to their control and publish ControlActionDone.
 * The gas and spark LED properties are refreshed whenever the output pin collection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public class mIgnitionViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        #region Properties
        OutputSignalState ledGasValveState;
        public OutputSignalState LEDGasValveState
        {
            get { return ledGasValveState; }

            private set
            {
                // This compares object identity, not contents. A new OutputSignalState with equal
                // values still raises PropertyChanged.
                if (ReferenceEquals(ledGasValveState, value))
                    return;
                ledGasValveState = value;
                RaisePropertyChanged("LEDGasValveState");
            }
        }

        OutputSignalState ledSparkGapOutputState;
        public OutputSignalState LEDSparkGapOutputState
        {
            get { return ledSparkGapOutputState; }

            private set
            {
                if (ReferenceEquals(ledSparkGapOutputState, value))
                    return;
                ledSparkGapOutputState = value;
                RaisePropertyChanged("LEDSparkGapOutputState");
            }
        }
        #endregion

        PmControls pmControls;

        /// <summary>
        /// The value is read live from pmControls and the setter discards anything assigned. The
        /// view only sees a change when PropertyChanged is raised for this name, through the
        /// handler built in setupUpdateableControls.
        /// </summary>
        public bool BtnLedSetIgniterChg
        {
            get { return pmControls.IsActive(PMID.OxyLedIgniterChgID); }
            set { }
        }

        public bool BtnSetIgniterEnabled
        {
            get { return pmControls.IsEnabled(PMID.OxyBtnSetIgniterID); }
            set { }
        }

        public bool BtnSetKeepIgniterEnabled
        {
            get { return pmControls.IsEnabled(PMID.OxyBtnSetKeepIgniterID); }
            set { }
        }

        public bool BtnSetIgniterState
        {
            get { return pmControls.IsActive(PMID.OxyBtnSetIgniterID); }
            set { }
        }

        public bool BtnSetKeepIgniterState
        {
            get { return pmControls.IsActive(PMID.OxyBtnSetKeepIgniterID); }
            set { }
        }

        /// <summary>
        /// Maps a control ID to the property names to refresh when that ID is reported as updated.
        /// Each string must match a property name exactly, or the binding is not refreshed.
        /// </summary>
        Dictionary<CompositeID, String[]> updateableControls;

        #region Commands

        ICommand setIgniterCommand;
        public ICommand SetIgniterCommand
        {
            get
            {
                // The command is created on first access and reused afterwards, so the instance
                // registered with the KeyboardManager is the same one the view binds to.
                return setIgniterCommand ?? (setIgniterCommand = new RelayCommand(
                    () =>
                    {
                        // The action re-checks enablement itself, since no canExecute is passed to
                        // the RelayCommand. When the button is disabled, nothing is written and no
                        // event is raised.
                        if (BtnSetIgniterEnabled)
                        {
                            pmControls.SetValue(PMID.OxyBtnSetIgniterID, 1.0);
                            // The value is written before the state is raised, so the refreshed
                            // getter reads 1.0.
                            RaisePropertyChanged("BtnSetIgniterState");
                            OnControlActionDone(new ControlAction(PMID.OxyBtnSetIgniterID, 1.0));
                        }
                    }));
            }
        }
        ICommand setKeepIgniterCommand;
        public ICommand SetKeepIgniterCommand
        {
            get
            {
                return setKeepIgniterCommand ?? (setKeepIgniterCommand = new RelayCommand(
                    () =>
                    {
                        if (BtnSetKeepIgniterEnabled)
                        {
                            pmControls.SetValue(PMID.OxyBtnSetKeepIgniterID, 1.0);
                            RaisePropertyChanged("BtnSetKeepIgniterState");
                            OnControlActionDone(new ControlAction(PMID.OxyBtnSetKeepIgniterID, 1.0));
                        }
                    }));
            }
        }
        #endregion

        public mIgnitionViewModel()
        {
            // In designer mode setup is skipped, and pmControls and the handlers stay unassigned.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            setupUpdateableControls();
        }

        private void setupUpdateableControls()
        {
            updateableControls =new Dictionary<CompositeID, string[]>()
            {
                { PMID.OxyLedIgniterChgID, new String[]{ "BtnLedSetIgniterChg"} },
                { PMID.OxyBtnSetIgniterID, new String[]{ "BtnSetIgniterEnabled", "BtnSetIgniterState"} },
                { PMID.OxyBtnSetKeepIgniterID, new String[]{ "BtnSetKeepIgniterEnabled", "BtnSetKeepIgniterState"} }
            };

            pmControls = SimpleIoc.Default.GetInstance<PmControls>();

            // For example, if e.Data contains OxyBtnSetIgniterID, PropertyChanged is raised for
            // BtnSetIgniterEnabled and BtnSetIgniterState. IDs in e.Data that are not in the map
            // are ignored.
            ControlsUpdatedEventHandler = (d, e) =>
            {
                foreach (CompositeID id in updateableControls.Keys)
                    if (e.Data.Contains(id))
                        for (int i = 0; i < updateableControls[id].Length; i++)
                            RaisePropertyChanged(updateableControls[id][i]);
            };
            // Only the igniter command is registered for the keyboard. The keep-igniter command is
            // not.
            SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(new Dictionary<CompositeID, ICommand> { { PMID.OxyBtnSetIgniterID, SetIgniterCommand } });

            // The subscription is made only if OutputPins is non-null at construction. A
            // collection assigned later is not observed.
            if (pmControls.PinState.OutputPins != null)
                (pmControls.PinState.OutputPins).CollectionChanged += (d, e) =>
                             {
                                 try
                                 {
                                     // FirstOrDefault returns null when no pin matches, which sets
                                     // the LED property to null.
                                     LEDGasValveState = pmControls.PinState.OutputPins.FirstOrDefault(led => led.Pin == Outputs.OxyFiringGas);
                                     LEDSparkGapOutputState = pmControls.PinState.OutputPins.FirstOrDefault(led => led.Pin == Outputs.OxyFiringSpark);
                                 }
                                 catch (Exception err)
                                 {
                                     // The error is logged and not rethrown, so it does not
                                     // propagate to the code that changed the collection.
                                     PMExceptionHandler.Log(err, PMExceptionHandler.Level.Exception, "");
                                 }
                             };
        }

        protected void OnControlActionDone(ControlAction action)
        {
            // With no subscribers, the action is dropped silently.
            if (ControlActionDone != null)
                ControlActionDone(this, new EventArgs<ControlAction>(action));
        }
    }
}
