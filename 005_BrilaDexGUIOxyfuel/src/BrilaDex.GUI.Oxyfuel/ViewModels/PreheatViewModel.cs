/*
 * Binds the oxyfuel preheat panel to the shared PmControls store resolved from SimpleIoc. Getters
 * read the store by PMID on every call, while numeric edits are not written back but published as
 * ControlAction records through ControlActionDone. Button commands write 1 into the store and
 * publish the same action. When the store reports changed IDs through ControlsUpdatedEventHandler,
 * a table maps each ID to the bound property names to refresh. The same commands are registered
 * with the KeyboardManager, and two valve LEDs follow the output pin collection.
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
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public class PreheatViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Maps each control ID to the names of every bound property that depends on it. One ID can
        /// refresh several names: the in-progress LED ID also refreshes both time strings, because
        /// their getters return empty text while it is off.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _PropertyChangedMapper;
        /// <summary>
        /// Command for each button ID, handed to the KeyboardManager so that shortcut keys invoke
        /// the same RelayCommand instances the view binds to.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _commandMapper;
        /// <summary>
        /// Shared control store resolved in the constructor. Enabled, active and numeric values are
        /// read from it on each getter call, so the view model keeps no copy of them.
        /// </summary>
        private readonly PmControls _controls;
        /// <summary>
        /// Backing fields for the lazily created commands; each is built on the first read of its
        /// property and then reused.
        /// </summary>
        private ICommand _setPreheatCommand;
        private ICommand _abortPreheatWithTrainingCommand;
        private ICommand _abortPreheatCommand;
        private ICommand _setKeepPreheatCommand;
        private ICommand _setManualPreheatModeCommand;
        private ICommand _increasePreheatTimeCommand;
        /// <summary>
        /// Last output pin entries for the preheat gas and oxygen valves, set by the pin collection
        /// handler. FirstOrDefault gives the type's default when no entry for the pin exists.
        /// </summary>
        private OutputSignalState _ledGasValveState;
        private OutputSignalState _ledOxyValveState;
        #region Events

        /// <summary>
        /// Raised with a ControlAction when the user changes a numeric value or runs an enabled
        /// button command; this is how edits leave the view model.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        /// <summary>
        /// Called by the update publisher with the set of changed control IDs. It is assigned once
        /// in the constructor and stays null at design time.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        #endregion Events

        #region Commands
        public ICommand SetPreheatCommand
        {
            // The RelayCommand is created without a CanExecute predicate, so the command always
            // reports executable; the enabled check lives in the executer itself.
            get { return _setPreheatCommand ?? (_setPreheatCommand = new RelayCommand(SetPreheat)); }
        }

        public ICommand AbortPreheatWithTrainingCommand
        {
            get { return _abortPreheatWithTrainingCommand ?? (_abortPreheatWithTrainingCommand = new RelayCommand(AbortPreheatWithTraining)); }
        }

        public ICommand AbortPreheatCommand
        {
            get { return _abortPreheatCommand ?? (_abortPreheatCommand = new RelayCommand(AbortPreheat)); }
        }

        public ICommand SetKeepPreheatCommand
        {
            get { return _setKeepPreheatCommand ?? (_setKeepPreheatCommand = new RelayCommand(SetPreheatKeepPreheat)); }
        }

        public ICommand SetManualPreheatModeCommand
        {
            get { return _setManualPreheatModeCommand ?? (_setManualPreheatModeCommand = new RelayCommand(SetPreheatManualMode)); }
        }

        public ICommand IncreasePreheatTimeCommand
        {
            get { return _increasePreheatTimeCommand ?? (_increasePreheatTimeCommand = new RelayCommand(IncreasePreheatTime)); }
        }
        #endregion Commands

        public OutputSignalState LEDGasValveState
        {
            get { return _ledGasValveState; }
            // Raises PropertyChanged only when != reports a difference, so repeated pin events
            // with an equal entry do not refresh the binding.
            private set
            {
                if (_ledGasValveState != value)
                {
                    _ledGasValveState = value;
                    RaisePropertyChanged("LEDGasValveState");
                }
            }
        }

        public OutputSignalState LEDOxyValveState
        {
            get { return _ledOxyValveState; }
            private set
            {
                if (_ledOxyValveState != value)
                {
                    _ledOxyValveState = value;
                    RaisePropertyChanged("LEDOxyValveState");
                }
            }
        }

        public bool BtnLedSetPreheatChg
        {
            get { return _controls.IsActive(PMID.OxyLedPreheatChgID); }
            set { }
        }

        public bool BtnLedPreheatInProgress
        {
            get { return _controls.IsActive(PMID.OxyLedPreheatInProgressID); }
            set { }
        }

        public double PreheatDelay
        {
            get { return _controls.GetValue(PMID.OxyPreheatDelayID); }
            set
            {
                // Values closer than SharedConstants.DoubleValueDifference count as equal, so an
                // echo of the current value publishes nothing. The setter does not write to the
                // store: the getter keeps returning the old value until the store changes and
                // ControlsUpdatedEventHandler raises PreheatDelay.
                if (Math.Abs(_controls.GetValue(PMID.OxyPreheatDelayID) - value) < SharedConstants.DoubleValueDifference)
                    return;
                ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyPreheatDelayID, value)));
            }
        }

        public double PreheatDelayIncVal
        {
            get { return _controls.GetValue(PMID.OxyPreheatDelayIncValID); }
            set
            {
                // Same tolerance check and publish-only behaviour as PreheatDelay, for the delay
                // increment ID.
                if (Math.Abs(_controls.GetValue(PMID.OxyPreheatDelayIncValID) - value) < SharedConstants.DoubleValueDifference)
                    return;
                ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyPreheatDelayIncValID, value)));
            }
        }

        public double PreheatOffDelay
        {
            get { return _controls.GetValue(PMID.OxyPreheatOffDelayID); }
            set
            {
                // Same tolerance check and publish-only behaviour as PreheatDelay, for the
                // off-delay ID.
                if (Math.Abs(_controls.GetValue(PMID.OxyPreheatOffDelayID) - value) < SharedConstants.DoubleValueDifference)
                    return;
                ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyPreheatOffDelayID, value)));
            }
        }
        public double PreheatOffDelayIncVal
        {
            get { return _controls.GetValue(PMID.OxyPreheatOffDelayIncValID); }
            set
            {
                // Same tolerance check and publish-only behaviour as PreheatDelay, for the
                // off-delay increment ID.
                if (Math.Abs(_controls.GetValue(PMID.OxyPreheatOffDelayIncValID) - value) < SharedConstants.DoubleValueDifference)
                    return;
                ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyPreheatOffDelayIncValID, value)));
            }
        }

        public string PreheatTimeToComplete
        {
            get
            {
                // Returns empty text while preheat is not in progress. The in-progress LED ID is
                // mapped to this name as well, so the text clears or appears when that LED
                // toggles.
                if (!BtnLedPreheatInProgress)
                    return string.Empty;
                // The stored value is read as seconds and shown as hours, minutes and seconds, so
                // 3725 gives 01:02:05. The hh part holds only the hours within a day, so 90000
                // seconds shows 01:00:00.
                return
                    TimeSpan.FromSeconds(_controls.GetValue(PMID.OxyPreheatTimeToCompleteID))
                            .ToString(@"hh\:mm\:ss");
            }
        }

        public string PreheatTimeElapsed
        {
            get
            {
                if (!BtnLedPreheatInProgress)
                    return string.Empty;
                // Same gating and formatting as PreheatTimeToComplete, read from the elapsed-time
                // ID.
                return
                    TimeSpan.FromSeconds(_controls.GetValue(PMID.OxyPreheatTimeElapsedID))
                            .ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// Read through IsEnabled, while the matching State property uses IsActive on the same ID.
        /// Both names are raised together when that ID is reported as updated.
        /// </summary>
        public bool BtnSetPreheatEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnSetPreheatID); }
            set { }
        }

        public bool BtnAbortPreheatWithTrainingEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnAbortPreheatWithTrainingID); }
            set { }
        }

        public bool BtnAbortPreheatEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnAbortPreheatID); }
            set { }
        }

        public bool BtnSetKeepPreheatEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnSetKeepPreheatID); }
            set { }
        }

        public bool BtnSetManualPreheatModeEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnSetManualPreheatModeID); }
            set { }
        }

        public bool BtnIncreasePreheatTimeEnabled
        {
            get { return _controls.IsEnabled(PMID.OxyBtnIncreasePreheatTimeID); }
            set { }
        }

        public bool BtnSetPreheatState
        {
            get { return _controls.IsActive(PMID.OxyBtnSetPreheatID); }
            set { }
        }

        public bool BtnSetKeepPreheatState
        {
            get { return _controls.IsActive(PMID.OxyBtnSetKeepPreheatID); }
            set { }
        }

        public bool BtnAbortPreheatWithTrainingState
        {
            get { return _controls.IsActive(PMID.OxyBtnAbortPreheatWithTrainingID); }
            set { }
        }

        public bool BtnAbortPreheatState
        {
            get { return _controls.IsActive(PMID.OxyBtnAbortPreheatID); }
            set { }
        }

        public bool BtnSetManualPreheatModeState
        {
            get { return _controls.IsActive(PMID.OxyBtnSetManualPreheatModeID); }
            set { }
        }

        public bool BtnIncreasePreheatTimeState
        {
            get { return _controls.IsActive(PMID.OxyBtnIncreasePreheatTimeID); }
            set { }
        }


        public PreheatViewModel()
        {
            // In the designer nothing is resolved or wired, so the store, both mappers and the
            // update handler stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // Resolved first because the getters and handlers set up below read it.
            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            _PropertyChangedMapper = InitializeDictionaryPropertyChangedMapper();
            // Reading the command properties here creates the RelayCommand instances, so the view
            // and the keyboard manager share the same objects.
            _commandMapper = EnumerateCommands();
            var keyboardManager = SimpleIoc.Default.GetInstance<KeyboardManager>();
            keyboardManager.RegisterAllCommands(_commandMapper);
            // For each mapped ID found in the updated set, raises every name listed for it; IDs
            // missing from the mapper are ignored. For example, an update containing
            // OxyBtnSetPreheatID raises BtnSetPreheatEnabled and BtnSetPreheatState.
            ControlsUpdatedEventHandler = (_, data) =>
            {
                foreach (var compositeID in _PropertyChangedMapper.Keys)
                    if (data.Data.Contains(compositeID))
                        for (var i = 0; i < _PropertyChangedMapper[compositeID].Length; ++i)
                            RaisePropertyChanged(_PropertyChangedMapper[compositeID][i]);
            };
            // Without an output pin collection the LED handler is not attached, and both LED
            // states keep their defaults.
            if (_controls.PinState.OutputPins == null)
                return;
            _controls.PinState.OutputPins.CollectionChanged +=
                (_, __) =>
                    {
                        // Exceptions from the lookup are logged at Error level instead of
                        // propagating to the code that changed the collection.
                        try
                        {
                            // Rescans the whole collection on each change, whatever kind of change
                            // it was, and takes the first entry for each valve pin.
                            LEDGasValveState = _controls.PinState.OutputPins.FirstOrDefault(led => led.Pin == Outputs.OxyPreheatGas);
                            LEDOxyValveState = _controls.PinState.OutputPins.FirstOrDefault(led => led.Pin == Outputs.OxyPreheatOxy);
                        }
                        catch (Exception ex)
                        {
                            PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
                        }
                    };
        }

        #region Executers
        /// <summary>
        /// The enabled check is the only guard, because the RelayCommand has no CanExecute. A call
        /// made through a shortcut or binding while the button is disabled does nothing here.
        /// </summary>
        private void SetPreheat()
        {
            if (!BtnSetPreheatEnabled)
                return;
            // Writes 1 into the store and raises the state property at once, so the button shows
            // as active without waiting for an update. It then publishes the same value.
            _controls.SetValue(PMID.OxyBtnSetPreheatID, 1);
            RaisePropertyChanged("BtnSetPreheatState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnSetPreheatID, 1)));
        }

        /// <summary>
        /// Same guard, local write, state refresh and publish sequence as SetPreheat, for the
        /// abort-with-training button ID.
        /// </summary>
        private void AbortPreheatWithTraining()
        {
            if (!BtnAbortPreheatWithTrainingEnabled)
                return;
            _controls.SetValue(PMID.OxyBtnAbortPreheatWithTrainingID, 1);
            RaisePropertyChanged("BtnAbortPreheatWithTrainingState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnAbortPreheatWithTrainingID, 1)));
        }

        /// <summary>
        /// Same guard, local write, state refresh and publish sequence as SetPreheat, for the abort
        /// button ID.
        /// </summary>
        private void AbortPreheat()
        {
            if (!BtnAbortPreheatEnabled)
                return;
            _controls.SetValue(PMID.OxyBtnAbortPreheatID, 1);
            RaisePropertyChanged("BtnAbortPreheatState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnAbortPreheatID, 1)));
        }

        /// <summary>
        /// Same guard, local write, state refresh and publish sequence as SetPreheat, for the
        /// keep-preheat button ID.
        /// </summary>
        private void SetPreheatKeepPreheat()
        {
            if (!BtnSetKeepPreheatEnabled)
                return;
            _controls.SetValue(PMID.OxyBtnSetKeepPreheatID, 1);
            RaisePropertyChanged("BtnSetKeepPreheatState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnSetKeepPreheatID, 1)));
        }

        /// <summary>
        /// Same guard, local write, state refresh and publish sequence as SetPreheat, for the
        /// manual-mode button ID.
        /// </summary>
        private void SetPreheatManualMode()
        {
            if (!BtnSetManualPreheatModeEnabled)
                return;
            _controls.SetValue(PMID.OxyBtnSetManualPreheatModeID, 1);
            RaisePropertyChanged("BtnSetManualPreheatModeState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnSetManualPreheatModeID, 1)));
        }

        /// <summary>
        /// Same guard, local write, state refresh and publish sequence as SetPreheat, for the
        /// increase-time button ID.
        /// </summary>
        private void IncreasePreheatTime()
        {
            if (!BtnIncreasePreheatTimeEnabled)
                return;
            _controls.SetValue(PMID.OxyBtnIncreasePreheatTimeID, 1);
            RaisePropertyChanged("BtnIncreasePreheatTimeState");
            ExtensionMethods.Raise(ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyBtnIncreasePreheatTimeID, 1)));
        }
        #endregion Executers

        #region Behaviour transation
        

        private Dictionary<CompositeID, string[]> InitializeDictionaryPropertyChangedMapper()
        {
            // Throws once the mapper field is assigned, so the table is built at most once per
            // instance.
            if (_PropertyChangedMapper != null)
                throw new InvalidOperationException("The method cannot be called more than once.");

            // Dictionary.Add throws on a repeated key, so each ID may appear only once; every
            // property name for an ID goes into its single array.
            var propertyChangedMapper = new Dictionary<CompositeID, string[]>();

            propertyChangedMapper.Add(PMID.OxyLedPreheatChgID, new[] { "BtnLedSetPreheatChg" });
            propertyChangedMapper.Add(PMID.OxyLedPreheatInProgressID, new[] { "BtnLedPreheatInProgress", "PreheatTimeToComplete", "PreheatTimeElapsed" });
            propertyChangedMapper.Add(PMID.OxyPreheatDelayID, new[] { "PreheatDelay" });
            propertyChangedMapper.Add(PMID.OxyPreheatDelayIncValID, new[] { "PreheatDelayIncVal" });
            propertyChangedMapper.Add(PMID.OxyPreheatOffDelayID, new[] { "PreheatOffDelay" });
            propertyChangedMapper.Add(PMID.OxyPreheatOffDelayIncValID, new[] { "PreheatOffDelayIncVal" });
            propertyChangedMapper.Add(PMID.OxyPreheatTimeToCompleteID, new[] { "PreheatTimeToComplete" });
            propertyChangedMapper.Add(PMID.OxyPreheatTimeElapsedID, new[] { "PreheatTimeElapsed" });
            propertyChangedMapper.Add(PMID.OxyBtnSetPreheatID, new[] { "BtnSetPreheatEnabled", "BtnSetPreheatState" });
            propertyChangedMapper.Add(PMID.OxyBtnAbortPreheatWithTrainingID, new[] { "BtnAbortPreheatWithTrainingEnabled", "BtnAbortPreheatWithTrainingState" });
            propertyChangedMapper.Add(PMID.OxyBtnAbortPreheatID, new[] { "BtnAbortPreheatEnabled", "BtnAbortPreheatState" });
            propertyChangedMapper.Add(PMID.OxyBtnSetKeepPreheatID, new[] { "BtnSetKeepPreheatEnabled", "BtnSetKeepPreheatState" });
            propertyChangedMapper.Add(PMID.OxyBtnSetManualPreheatModeID, new[] { "BtnSetManualPreheatModeEnabled", "BtnSetManualPreheatModeState" });
            propertyChangedMapper.Add(PMID.OxyBtnIncreasePreheatTimeID, new[] { "BtnIncreasePreheatTimeEnabled", "BtnIncreasePreheatTimeState" });
            return propertyChangedMapper;
        }
        #endregion Behaviour transation

        #region KeyboardManager methods

        private Dictionary<CompositeID, ICommand> EnumerateCommands()
        {
            // Same single-use guard as the property mapper.
            if (_commandMapper != null)
                throw new InvalidOperationException("The method cannot be called more than once.");

            // The keys are the six button IDs, which also appear in the property mapper; the order
            // of the entries has no effect on lookup.
            return new Dictionary<CompositeID, ICommand>()
            {
                {PMID.OxyBtnSetPreheatID, this.SetPreheatCommand},
                {PMID.OxyBtnAbortPreheatID, this.AbortPreheatCommand},
                {PMID.OxyBtnAbortPreheatWithTrainingID, this.AbortPreheatWithTrainingCommand},
                {PMID.OxyBtnSetKeepPreheatID, this.SetKeepPreheatCommand},
                {PMID.OxyBtnSetManualPreheatModeID, this.SetManualPreheatModeCommand},
                {PMID.OxyBtnIncreasePreheatTimeID, this.IncreasePreheatTimeCommand}
            };
        }
        #endregion KeyboardManager methods

    }
}
