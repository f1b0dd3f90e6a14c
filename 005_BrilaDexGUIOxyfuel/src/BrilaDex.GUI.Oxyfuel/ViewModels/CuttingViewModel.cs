/*
 * Acts as the view model for the oxyfuel cutting panel, and keeps no cutting values of its own.
 * Every getter reads the shared PmControls instance taken from SimpleIoc. Setters and button
 * commands ask for changes by raising ControlActionDone with a ControlAction that pairs a PMID
 * with the new value. When the control layer reports changed IDs through the exposed
 * ControlsUpdatedEventHandler, ControlsUpdatedHandler looks each ID up in _PropertiesChangedLink
 * and raises PropertyChanged, so bindings re-read PmControls. Outside design mode the constructor
 * wires the output-pin LED, builds both lookup tables and registers the button commands with
 * KeyboardManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Helpers;
using System.Linq;

using BrilaDex.GUI.Abstract;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using BrilaDex.GUI.ViewModels;


namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    /// <summary>
    /// Publishes requested control changes through ControlActionDone and receives control updates
    /// through the handler exposed by ControlsUpdatedEventHandler.
    /// </summary>
    public class CuttingViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Private Fields

        /// <summary>
        /// Assigned to ControlsUpdatedHandler in the constructor; stays null at design time.
        /// </summary>
        private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _ControlsUpdatedEventHandler;
        /// <summary>
        /// For each control ID, lists the property names to re-raise when that ID is reported
        /// updated; button IDs map to both their Enabled and State properties.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _PropertiesChangedLink;
        /// <summary>
        /// Maps button control IDs to their commands so KeyboardManager can trigger the same
        /// Execute methods as the on-screen buttons.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _KeysToCommandsMapDictionary;
        /// <summary>
        /// The single source of every value and enabled/active flag shown here; stays null at
        /// design time.
        /// </summary>
        private readonly PmControls _PmControls;

        #endregion Private Fields



        #region Public Events

        /// <summary>
        /// Raised by the numeric setters and by the button Execute methods.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        #endregion Public Events



        #region Public Properties

        /// <summary>
        /// Each command is created on first access and cached; InitializeCommandsDictionary reads
        /// these getters, so all five button commands exist once construction finishes.
        /// </summary>
        public ICommand SetTorchCommand
        {
            get { return setTorchCommand ?? (setTorchCommand = new RelayCommand(ExecuteSetTorch)); }
        }
        public ICommand SetRegulationUsedCommand
        {
            get { return setRegulationUsedCommand ?? (setRegulationUsedCommand = new RelayCommand(ExecuteSetRegulationUsed)); }
        }
        public ICommand FeedRateDesiredMinusCommand
        {
            get { return feedRateDesiredMinusCommand ?? (feedRateDesiredMinusCommand = new RelayCommand(ExecuteFeedRateDesiredMinus)); }
        }
        public ICommand FeedRateDesiredPlusCommand
        {
            get { return feedRateDesiredPlusCommand ?? (feedRateDesiredPlusCommand = new RelayCommand(ExecuteFeedRateDesiredPlus)); }
        }
        public ICommand CopyDesiredFeedToJoggingFeedCommand
        {
            get { return copyDesiredFeedToJoggingFeedCommand ?? (copyDesiredFeedToJoggingFeedCommand = new RelayCommand(ExecuteCopyDesiredFeedToJoggingFeed)); }
        }
        public ICommand SetActiveOutputCommand
        {
            get { return setActiveOutputCommand ?? (setActiveOutputCommand = new RelayCommand(ExecuteSetActiveOutput)); }
        }
        /// <summary>
        /// Set only by the OutputPins collection-change handler, and raises PropertyChanged only
        /// when the reference actually changes.
        /// </summary>
        public OutputSignalState LEDOxyValveState
        {
            get { return _LEDOxyValveState; }
            private set
            {
                if (_LEDOxyValveState != value)
                {
                    _LEDOxyValveState = value;
                    RaisePropertyChanged("LEDOxyValveState");
                }
            }
        }

        /// <summary>
        /// The empty setter discards writes from the view; the value comes only from PmControls and
        /// is refreshed when OxyLedCuttingChgID appears in an update.
        /// </summary>
        public bool BtnLedSetTorchChg
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyLedCuttingChgID);
            }
            set { }
        }

        public Double BurningDelay
        {
            get
            {
                return _PmControls.GetValue(PMID.OxyBurningDelayID);
            }
            set
            {
                // Sends a request only when the new value differs from the stored one by at least
                // SharedConstants.DoubleValueDifference; for example, stored 2.0 and bound 2.0
                // give a difference of 0, so no action is raised.
                if (Math.Abs(_PmControls.GetValue(PMID.OxyBurningDelayID)
                    - value) >= SharedConstants.DoubleValueDifference)
                {
                    // The value is not stored here, so the getter keeps returning the old value
                    // until PmControls changes and an update for OxyBurningDelayID re-raises this
                    // property.
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(
                        new ControlAction(PMID.OxyBurningDelayID, value)));
                }
            }
        }

        /// <summary>
        /// Backed by OxyCuttingPrepDelayIncValID; _PropertiesChangedLink uses the same pairing, so
        /// refreshes stay consistent.
        /// </summary>
        public Double BurningDelayIncVal
        {
            get
            {
                return _PmControls.GetValue(PMID.OxyCuttingPrepDelayIncValID);
            }
            set
            {
                if (Math.Abs(_PmControls.GetValue(PMID.OxyCuttingPrepDelayIncValID)
                    - value) >= SharedConstants.DoubleValueDifference)
                {
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(
                        new ControlAction(PMID.OxyCuttingPrepDelayIncValID, value)));
                }
            }
        }
        public Double CutOffDelay
        {
            get
            {
                return _PmControls.GetValue(PMID.OxyCutOffDelayID);
            }
            set
            {
                if (Math.Abs(_PmControls.GetValue(PMID.OxyCutOffDelayID)
                    - value) >= SharedConstants.DoubleValueDifference)
                {
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(
                        new ControlAction(PMID.OxyCutOffDelayID, value)));
                }
            }
        }

        public Double CutOffDelayIncVal
        {
            get
            {
                return _PmControls.GetValue(PMID.OxyCutOffDelayIncValID);
            }
            set
            {
                if (Math.Abs(_PmControls.GetValue(PMID.OxyCutOffDelayIncValID)
                    - value) >= SharedConstants.DoubleValueDifference)
                {
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(
                        new ControlAction(PMID.OxyCutOffDelayIncValID, value)));
                }
            }
        }

        /// <summary>
        /// ExecuteCopyDesiredFeedToJoggingFeed also reads this value to set the jog rate.
        /// </summary>
        public Double FeedRateDesired
        {
            get
            {
                return _PmControls.GetValue(PMID.OxyCuttingFeedID);
            }
            set
            {
                if (Math.Abs(_PmControls.GetValue(PMID.OxyCuttingFeedID)
                    - value) >= SharedConstants.DoubleValueDifference)
                {
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(
                        new ControlAction(PMID.OxyCuttingFeedID, value)));
                }
            }
        }

        /// <summary>
        /// Read-only; refreshed whenever FRRRCurMinuteID is reported updated.
        /// </summary>
        public Double FeedRateCurrent
        {
            get
            {
                return _PmControls.GetValue(PMID.FRRRCurMinuteID);
            }
        }

        /// <summary>
        /// Each Execute method checks its matching Enabled flag first, so a keyboard trigger for a
        /// disabled button does nothing.
        /// </summary>
        public bool BtnSetTorchEnabled
        {
            get
            {
                return _PmControls.IsEnabled(PMID.OxyBtnSetTorchID);
            }
        }
        public bool BtnSetRegulationUsedEnabled
        {
            get
            {
                return _PmControls.IsEnabled(PMID.OxyBtnSetRegUsedID);
            }
        }
        public bool BtnFeedRateDesiredMinusEnabled
        {
            get
            {
                return _PmControls.IsEnabled(PMID.OxyBtnCuttingFeedMinusID);
            }
        }
        public bool BtnFeedRateDesiredPlusEnabled
        {
            get
            {
                return _PmControls.IsEnabled(PMID.OxyBtnCuttingFeedPlusID);
            }
        }
        public bool BtnSetActiveOutputEnabled
        {
            get
            {
                return _PmControls.IsEnabled(PMID.OxyBtnActiveOutputID);
            }
        }
        /// <summary>
        /// As with BtnLedSetTorchChg, writes are discarded and the active state is read from
        /// PmControls.
        /// </summary>
        public bool BtnSetTorchState
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyBtnSetTorchID);
            }
            set
            {

            }
        }
        public bool BtnSetRegulationUsedState
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyBtnSetRegUsedID);
            }
            set
            {

            }
        }
        public bool BtnFeedRateDesiredMinusState
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyBtnCuttingFeedMinusID);
            }
            set
            {

            }
        }
        public bool BtnFeedRateDesiredPlusState
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyBtnCuttingFeedPlusID);
            }
            set
            {

            }
        }
        public bool BtnSetActiveOutputState
        {
            get
            {
                return _PmControls.IsActive(PMID.OxyBtnActiveOutputID);
            }
            set
            {

            }
        }
        
        /// <summary>
        /// Returns the handler stored at construction, for the update publisher to subscribe with.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get { return _ControlsUpdatedEventHandler; }
        }
        #endregion Public Properties


        #region Public Constructors


        public CuttingViewModel()
        {
            // In the designer none of the services are resolved, so the fields and the LED
            // subscription stay unset.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _PmControls = SimpleIoc.Default.GetInstance<PmControls>();
                // If OutputPins is null at construction time, nothing subscribes and
                // LEDOxyValveState keeps its default.
                if (_PmControls.PinState.OutputPins != null)
                {
                    _PmControls.PinState.OutputPins.CollectionChanged +=
                                ((d, e) =>
                                {
                                    try
                                    {
                                        // Any change to the collection triggers a fresh search for
                                        // the OxyCuttingOxy pin rather than inspecting the changed
                                        // items.
                                        LEDOxyValveState =
                                        _PmControls.PinState.OutputPins.FirstOrDefault
                                        (led => (led.Pin == GUI.Enumerations.Outputs.OxyCuttingOxy));
                                    }
                                    catch (Exception exc)
                                    {
                                        // Exceptions are logged at Info level and swallowed, so
                                        // LEDOxyValveState keeps its previous value.
                                        PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Info, "");
                                    }
                                });

                }
                _ControlsUpdatedEventHandler = ControlsUpdatedHandler;
                // Both initializers throw if their field is already set; at this point in the
                // constructor both fields are still null.
                _PropertiesChangedLink = InitializePropertiesChangedLink();
                _KeysToCommandsMapDictionary = InitializeCommandsDictionary();
                // Passes the button commands to KeyboardManager, so the same ID-to-command map
                // drives keyboard input.
                SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(_KeysToCommandsMapDictionary);
            }

        }

        /// <summary>
        /// Each button command checks its enabled flag, writes 1 into PmControls, raises its State
        /// property, then raises ControlActionDone with value 1. Unlike the numeric setters, it
        /// writes locally first, so the State binding shows the press before any update comes back.
        /// </summary>
        private void ExecuteSetTorch()
        {
            if (!BtnSetTorchEnabled)
                return;
            _PmControls.SetValue(PMID.OxyBtnSetTorchID, 1);
            RaisePropertyChanged("BtnSetTorchState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>
                (new ControlAction(PMID.OxyBtnSetTorchID, 1)));
        }

        private void ExecuteSetRegulationUsed()
        {
            if (!BtnSetRegulationUsedEnabled)
                return;
            _PmControls.SetValue(PMID.OxyBtnSetRegUsedID, 1);
            RaisePropertyChanged("BtnSetRegulationUsedState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>
                (new ControlAction(PMID.OxyBtnSetRegUsedID, 1)));
        }

        private void ExecuteFeedRateDesiredMinus()
        {
            if (!BtnFeedRateDesiredMinusEnabled)
                return;
            _PmControls.SetValue(PMID.OxyBtnCuttingFeedMinusID, 1);
            RaisePropertyChanged("BtnFeedRateDesiredMinusState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>
                (new ControlAction(PMID.OxyBtnCuttingFeedMinusID, 1)));
        }

        private void ExecuteFeedRateDesiredPlus()
        {
            if (!BtnFeedRateDesiredPlusEnabled)
                return;
            _PmControls.SetValue(PMID.OxyBtnCuttingFeedPlusID, 1);
            RaisePropertyChanged("BtnFeedRateDesiredPlusState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>
                (new ControlAction(PMID.OxyBtnCuttingFeedPlusID, 1)));
        }

        /// <summary>
        /// Does not check an enabled flag. It gets ManualControlViewModel from the container, and
        /// if BtnJogUnitsModeState is false it runs SwitchJogRateUnitsCommand once. Only then does
        /// it assign JogRate, so the rate is set while that flag is in the true mode.
        /// </summary>
        private void ExecuteCopyDesiredFeedToJoggingFeed()
        {
            ManualControlViewModel manualControlViewModel = SimpleIoc.Default.GetInstance<ManualControlViewModel>();
            if (manualControlViewModel.BtnJogUnitsModeState == false)
                manualControlViewModel.SwitchJogRateUnitsCommand.Execute(null);
            manualControlViewModel.JogRate = this.FeedRateDesired;
        }
        private void ExecuteSetActiveOutput()
        {
            if (!BtnSetActiveOutputEnabled)
                return;
            _PmControls.SetValue(PMID.OxyBtnActiveOutputID, 1);
            RaisePropertyChanged("BtnSetActiveOutputState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>
                (new ControlAction(PMID.OxyBtnActiveOutputID, 1)));
        }

        #endregion Public Constructors



        #region Private Methods



        #region Commands Dictionaries initialization

        /// <summary>
        /// Guards against rebuilding: throws when the field is already set. Dictionary.Add also
        /// throws if the same ID is added twice.
        /// </summary>
        private Dictionary<CompositeID, string[]> InitializePropertiesChangedLink()
        {
            if (_PropertiesChangedLink != null)
                throw new InvalidOperationException(string.Format(Constants.Exception.AlreadyLoaded, "Properties Changed Dictionary"));

            var dictionary = new Dictionary<CompositeID, string[]>();

            dictionary.Add(PMID.OxyLedCuttingChgID, new[] { "BtnLedSetTorchChg" });



            dictionary.Add(PMID.OxyBurningDelayID, new[] { "BurningDelay" });
            dictionary.Add(PMID.OxyCuttingPrepDelayIncValID, new[] { "BurningDelayIncVal" });
            dictionary.Add(PMID.OxyCutOffDelayID, new[] { "CutOffDelay" });
            dictionary.Add(PMID.OxyCutOffDelayIncValID, new[] { "CutOffDelayIncVal" });
            dictionary.Add(PMID.OxyCuttingFeedID, new[] { "FeedRateDesired" });
            dictionary.Add(PMID.FRRRCurMinuteID, new[] { "FeedRateCurrent" });

            // One update for a button ID refreshes both its enabled and active bindings.
            dictionary.Add(PMID.OxyBtnSetTorchID, new[] { "BtnSetTorchEnabled", "BtnSetTorchState" });
            dictionary.Add(PMID.OxyBtnSetRegUsedID, new[] { "BtnSetRegulationUsedEnabled", "BtnSetRegulationUsedState" });
            dictionary.Add(PMID.OxyBtnCuttingFeedMinusID, new[] { "BtnFeedRateDesiredMinusEnabled", "BtnFeedRateDesiredMinusState" });
            dictionary.Add(PMID.OxyBtnCuttingFeedPlusID, new[] { "BtnFeedRateDesiredPlusEnabled", "BtnFeedRateDesiredPlusState" });
            dictionary.Add(PMID.OxyBtnActiveOutputID, new[] { "BtnSetActiveOutputEnabled", "BtnSetActiveOutputState" });



            return dictionary;
        }
        /// <summary>
        /// Same guard as the properties table; the commands added here are the lazily created ones
        /// from the public getters.
        /// </summary>
        private Dictionary<CompositeID, ICommand> InitializeCommandsDictionary()
        {
            if (_KeysToCommandsMapDictionary != null)
                throw new InvalidOperationException(string.Format(Constants.Exception.AlreadyLoaded, "Commands Dictionary"));

            return new Dictionary<CompositeID, ICommand>
                {
                    { PMID.OxyBtnSetTorchID, SetTorchCommand },
                    { PMID.OxyBtnSetRegUsedID, SetRegulationUsedCommand },
                    { PMID.OxyBtnCuttingFeedMinusID, FeedRateDesiredMinusCommand },
                    { PMID.OxyBtnCuttingFeedPlusID, FeedRateDesiredPlusCommand },
                    { PMID.OxyBtnActiveOutputID, SetActiveOutputCommand }
                };
        }
        
        #endregion Commands Dictionaries initialization


        /// <summary>
        /// Walks every linked ID and checks it against the update set, ignoring reported IDs that
        /// are not in the table. For example, an update of {OxyCuttingFeedID, OxyBtnSetTorchID}
        /// raises FeedRateDesired, BtnSetTorchEnabled and BtnSetTorchState.
        /// </summary>
        private void ControlsUpdatedHandler(object d, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (var item in _PropertiesChangedLink.Keys)
            {
                if (e.Data.Contains(item))
                {
                    for (int i = 0; i < _PropertiesChangedLink[item].Length; i++)
                    {
                        RaisePropertyChanged(_PropertiesChangedLink[item][i]);
                    }
                }
            }
        }

        #endregion Private Methods
        #region Private Fields

        /// <summary>
        /// Backing field for LEDOxyValveState; the command fields below are filled lazily by the
        /// command getters.
        /// </summary>
        private OutputSignalState _LEDOxyValveState;
        private ICommand setTorchCommand;
        private ICommand setRegulationUsedCommand;
        private ICommand feedRateDesiredMinusCommand;
        private ICommand feedRateDesiredPlusCommand;
        private ICommand copyDesiredFeedToJoggingFeedCommand;
        private ICommand setActiveOutputCommand;

        #endregion Private Fields
    }
}
