/*
 * View model for five probe buttons (X+, X−, Y+, Y−, Z) that reads each button's active and
 * enabled flags from a shared PmControls store and exposes them as bindable properties. A button
 * press, whether it arrives through the bound command or through the keyboard manager, is checked
 * against the enabled flag. The press then sets the control's value to 1, refreshes the matching
 * state property, and publishes a ControlAction to ControlActionDone subscribers. When the
 * controls change, OnControlsUpdated maps each changed control ID to its property names and raises
 * PropertyChanged for them, so the view re-reads the store.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

// ReSharper disable ExplicitCallerInfoArgument

namespace BrilaDex.GUI.ViewModels
{
    public partial class mProbingControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Fields
        /// <summary>
        /// Single source of truth for button state; every State and Enabled getter queries it live
        /// rather than caching a value.
        /// </summary>
        private PmControls _controls;
        /// <summary>
        /// Maps each probe control ID to the two property names (State, Enabled) that must be
        /// refreshed when that control changes.
        /// </summary>
        private Dictionary<CompositeID, string[]> _propertiesToUpdateOnControlsUpdatedDict;
        /// <summary>
        /// Receives the same command instances the view binds to, so a key press and a click follow
        /// the identical guarded path.
        /// </summary>
        private KeyboardManager _keyboardManager;
        private ICommand _probeXPlusPressedCommand;
        private ICommand _probeXMinusPressedCommand;
        private ICommand _probeYPlusPressedCommand;
        private ICommand _probeYMinusPressedCommand;
        private ICommand _probeZPressedCommand;
        #endregion

        #region Events
        /// <summary>
        /// Has the same signature as OnControlsUpdated, which is the handler that turns a set of
        /// changed control IDs into property notifications.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        #endregion

        #region Event handlers
        /// <summary>
        /// Raises ControlActionDone with this view model as sender; if nothing has subscribed, the
        /// action is dropped silently.
        /// </summary>
        protected void OnControlActionDone(ControlAction action)
        {
            if (ControlActionDone != null)
            {
                ControlActionDone(this, new EventArgs<ControlAction>(action));
            }
        }
        #endregion

        #region General Commands
        /// <summary>
        /// The setter stores nothing: assigning any value only raises PropertyChanged, so bindings
        /// re-read the active flag from _controls. The other State properties behave the same way.
        /// </summary>
        public bool BtnProbeXPlusState
        {
            get { return _controls.IsActive(PMID.BtnProbeXPlusID); }
            set { RaisePropertyChanged("BtnProbeXPlusState"); }
        }
        public bool BtnProbeXPlusEnabled
        {
            get { return _controls.IsEnabled(PMID.BtnProbeXPlusID); }
        }

        public bool BtnProbeXMinusState
        {
            get { return _controls.IsActive(PMID.BtnProbeXMinusID); }
            set { RaisePropertyChanged("BtnProbeXMinusState"); }
        }
        public bool BtnProbeXMinusEnabled
        {
            get { return _controls.IsEnabled(PMID.BtnProbeXMinusID); }
        }

        public bool BtnProbeYPlusState
        {
            get { return _controls.IsActive(PMID.BtnProbeYPlusID); }
            set { RaisePropertyChanged("BtnProbeYPlusState"); }
        }
        public bool BtnProbeYPlusEnabled
        {
            get { return _controls.IsEnabled(PMID.BtnProbeYPlusID); }
        }

        public bool BtnProbeYMinusState
        {
            get { return _controls.IsActive(PMID.BtnProbeYMinusID); }
            set { RaisePropertyChanged("BtnProbeYMinusState"); }
        }
        public bool BtnProbeYMinusEnabled
        {
            get { return _controls.IsEnabled(PMID.BtnProbeYMinusID); }
        }

        public bool BtnProbeZState
        {
            get { return _controls.IsActive(PMID.BtnProbeZID); }
            set { RaisePropertyChanged("BtnProbeZState"); }
        }
        public bool BtnProbeZEnabled
        {
            get { return _controls.IsEnabled(PMID.BtnProbeZID); }
        } 
        #endregion

        #region Commands
        /// <summary>
        /// Commands are created lazily on first read and then reused. They have no CanExecute
        /// predicate, so the enabled check happens inside each handler.
        /// </summary>
        public ICommand ProbeXPlusPressedCommand
        {
            get { return _probeXPlusPressedCommand ?? (_probeXPlusPressedCommand = new RelayCommand(OnProbeXPressed)); }
        }

        public ICommand ProbeXMinusPressedCommand
        {
            get { return _probeXMinusPressedCommand ?? (_probeXMinusPressedCommand = new RelayCommand(OnProbeXBackPressed)); }
        }

        public ICommand ProbeYPlusPressedCommand
        {
            get { return _probeYPlusPressedCommand ?? (_probeYPlusPressedCommand = new RelayCommand(OnProbeYPressed)); }
        }

        public ICommand ProbeYMinusPressedCommand
        {
            get { return _probeYMinusPressedCommand ?? (_probeYMinusPressedCommand = new RelayCommand(OnProbeYBackPressed)); }
        }

        public ICommand ProbeZPressedCommand
        {
            get { return _probeZPressedCommand ?? (_probeZPressedCommand = new RelayCommand(OnProbeZPressed)); }
        }

        /// <summary>
        /// Uses Dictionary.Add, so a second call throws ArgumentException on the duplicate keys.
        /// The dictionary must already exist before this runs.
        /// </summary>
        private void PopulatePropertyToUpdateOnControlsUpdatedDict()
        {

            _propertiesToUpdateOnControlsUpdatedDict.Add(PMID.BtnProbeXPlusID, new[] { "BtnProbeXPlusState", "BtnProbeXPlusEnabled" });

            _propertiesToUpdateOnControlsUpdatedDict.Add(PMID.BtnProbeXMinusID, new[] { "BtnProbeXMinusState", "BtnProbeXMinusEnabled" });

            _propertiesToUpdateOnControlsUpdatedDict.Add(PMID.BtnProbeYPlusID, new[] { "BtnProbeYPlusState", "BtnProbeYPlusEnabled" });

            _propertiesToUpdateOnControlsUpdatedDict.Add(PMID.BtnProbeYMinusID, new[] { "BtnProbeYMinusState", "BtnProbeYMinusEnabled" });

            _propertiesToUpdateOnControlsUpdatedDict.Add(PMID.BtnProbeZID, new[] { "BtnProbeZState", "BtnProbeZEnabled" });
        }

        /// <summary>
        /// Reading the command properties here creates them if needed, so the keyboard manager and
        /// the view share one instance per button.
        /// </summary>
        private void PopulateKeyboardCommandsDict()
        {
            var commandsDict = new Dictionary<CompositeID, ICommand>();
            commandsDict.Add(PMID.BtnProbeXPlusID, ProbeXPlusPressedCommand);
            commandsDict.Add(PMID.BtnProbeXMinusID, ProbeXMinusPressedCommand);
            commandsDict.Add(PMID.BtnProbeYPlusID, ProbeYPlusPressedCommand);
            commandsDict.Add(PMID.BtnProbeYMinusID, ProbeYMinusPressedCommand);
            commandsDict.Add(PMID.BtnProbeZID, ProbeZPressedCommand);
            _keyboardManager.RegisterAllCommands(commandsDict);

        }       
        #endregion

        #region CommandImplementations
        /// <summary>
        /// Each key in the dictionary is raised only if it is in the changed set. For example, if
        /// e.Data holds only BtnProbeZID, exactly "BtnProbeZState" and "BtnProbeZEnabled" are
        /// raised. IDs that are not in the dictionary are ignored.
        /// </summary>
        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (var id in _propertiesToUpdateOnControlsUpdatedDict.Keys)
            {
                if (e.Data.Contains(id))
                {
                    for (int i = 0; i < _propertiesToUpdateOnControlsUpdatedDict[id].Length; i++)
                    {
                        RaisePropertyChanged(_propertiesToUpdateOnControlsUpdatedDict[id][i]);
                    }
                }
            }
        }

        /// <summary>
        /// All five press handlers follow one pattern: the enabled guard, then the value write,
        /// then the property refresh, then the event.
        /// </summary>
        private void OnProbeXBackPressed()
        {
            // The enabled guard blocks keyboard presses while the button is disabled; those
            // presses would otherwise bypass the view's IsEnabled binding.
            if (BtnProbeXMinusEnabled == true)
            {
                // Writing the value before RaisePropertyChanged lets the State getter read the
                // freshly set active flag.
                _controls.SetValue(PMID.BtnProbeXMinusID, 1);
                RaisePropertyChanged("BtnProbeXMinusState");
                // The published action carries the same ID and value 1, with an empty text
                // argument and no modifiers, so subscribers see exactly what was written to the
                // store.
                OnControlActionDone(new ControlAction(PMID.BtnProbeXMinusID, 1, "", CMDModifiers.None));
            }
        }
        private void OnProbeXPressed()
        {
            if (BtnProbeXPlusEnabled == true)
            {
                _controls.SetValue(PMID.BtnProbeXPlusID, 1);
                RaisePropertyChanged("BtnProbeXPlusState");
                OnControlActionDone(new ControlAction(PMID.BtnProbeXPlusID, 1, "", CMDModifiers.None));
            }
        }
        private void OnProbeYBackPressed()
        {
            if (BtnProbeYMinusEnabled == true)
            {
                _controls.SetValue(PMID.BtnProbeYMinusID, 1);
                RaisePropertyChanged("BtnProbeYMinusState");
                OnControlActionDone(new ControlAction(PMID.BtnProbeYMinusID, 1, "", CMDModifiers.None));
            }
        }
        private void OnProbeYPressed()
        {
            if (BtnProbeYPlusEnabled == true)
            {
                _controls.SetValue(PMID.BtnProbeYPlusID, 1);
                RaisePropertyChanged("BtnProbeYPlusState");
                OnControlActionDone(new ControlAction(PMID.BtnProbeYPlusID, 1, "", CMDModifiers.None));
            }
        }
        private void OnProbeZPressed()
        {
            if (BtnProbeZEnabled == true)
            {
                _controls.SetValue(PMID.BtnProbeZID, 1);
                RaisePropertyChanged("BtnProbeZState");
                OnControlActionDone(new ControlAction(PMID.BtnProbeZID, 1, "", CMDModifiers.None));
            }
        }
        #endregion
    }
}
