/*
 * Connects the manual jog panel to a shared control store. Each bound property reads its value,
 * active flag or enabled flag from PmControls on demand. User actions do not write the store
 * directly; each one becomes a ControlAction (an ID and a number) raised through ControlActionDone
 * for whoever listens. Changes come back through the delegate exposed as
 * ControlsUpdatedEventHandler. That delegate turns the set of changed IDs into PropertyChanged
 * notifications using a fixed map built in the constructor. Commands are created lazily and
 * cached, so every binding and the ID-to-command map share one instance per command.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using EventArgs = BrilaDex.GUI.Shared.Models.EventArgs<BrilaDex.GUI.Shared.Models.ControlAction>;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Manual tab
    /// </summary>
    public class ManualControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Fields
        /// <summary>
        /// Shared control store; the only source of displayed values, active states and enabled
        /// states, read fresh on every property get.
        /// </summary>
        private readonly PmControls _controls;
        /// <summary>
        /// Supplies the list of jog increments and the currently selected increment that the
        /// step-cycling command walks through.
        /// </summary>
        private readonly ConfigurationDataViewModel _configurationData;
        /// <summary>
        /// Maps each control ID to the names of the properties that depend on it; filled once in
        /// the constructor and only read afterwards by the update handler.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _propertyObserved_dict;
        /// <summary>
        /// Maps button control IDs to their command objects. It holds the same cached instances the
        /// command properties return, because building it forces their lazy creation.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _commands;

        /// <summary>
        /// Backing fields for the lazily created commands below; each is null until its property is
        /// first read, then keeps that one RelayCommand for the view model's lifetime.
        /// </summary>
        private ICommand _jogRateMinusCommand;
        private ICommand _jogRatePlusCommand;
        private ICommand _jogZeroCommand;
        private ICommand _jogXPlusPressedCommand;
        private ICommand _jogXPlusReleasedCommand;
        private ICommand _jogXMinusPressedCommand;
        private ICommand _jogXMinusReleasedCommand;
        private ICommand _jogYPlusPressedCommand;
        private ICommand _jogYPlusReleasedCommand;
        private ICommand _jogYMinusPressedCommand;
        private ICommand _jogYMinusReleasedCommand;
        private ICommand _jogZPlusPressedCommand;
        private ICommand _jogZPlusReleasedCommand;
        private ICommand _jogZMinusPressedCommand;
        private ICommand _jogZMinusReleasedCommand;
        private ICommand _jogAPlusPressedCommand;
        private ICommand _jogAPlusReleasedCommand;
        private ICommand _jogAMinusPressedCommand;
        private ICommand _jogAMinusReleasedCommand;
        private ICommand _jogBPlusPressedCommand;
        private ICommand _jogBPlusReleasedCommand;
        private ICommand _jogBMinusPressedCommand;
        private ICommand _jogBMinusReleasedCommand;
        private ICommand _jogCPlusPressedCommand;
        private ICommand _jogCPlusReleasedCommand;
        private ICommand _jogCMinusPressedCommand;
        private ICommand _jogCMinusReleasedCommand;
        private ICommand _jogUPlusPressedCommand;
        private ICommand _jogUPlusReleasedCommand;
        private ICommand _jogUMinusPressedCommand;
        private ICommand _jogUMinusReleasedCommand;
        private ICommand _jogVPlusPressedCommand;
        private ICommand _jogVPlusReleasedCommand;
        private ICommand _jogVMinusPressedCommand;
        private ICommand _jogVMinusReleasedCommand;
        private ICommand _jogWPlusPressedCommand;
        private ICommand _jogWPlusReleasedCommand;
        private ICommand _jogWMinusPressedCommand;
        private ICommand _jogWMinusReleasedCommand;
        private ICommand _jogModeIncCommand;
        private ICommand _jogModeContCommand;
        private ICommand _switchJogRateUnitsCommand;
        private ICommand _cycleJogStepCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public ManualControlViewModel(PmControls controls, ConfigurationDataViewModel configurationData)
        {
            // Both dependencies are stored before anything else, because the property getters used
            // by commands and bindings read them without null checks.
            _controls = controls;
            _configurationData = configurationData;

            {
                // Commands_Ini runs while _commands is still null, which is what its guard
                // expects; a second call would find the readonly field set and throw.
                _commands = Commands_Ini();

                _propertyObserved_dict = PropertyObserved_Ini();
                // Caches a single delegate instance so that the same reference can be both
                // attached to and detached from the controls' update event.
                _controlsUpdatedEventHandler = PmControls_ControlsUpdated;
            }

        }

        #endregion

        #region Events
        #region Event: ControlActionDone
        /// <summary>
        /// Private multicast delegate behind ControlActionDone; every command and setter that
        /// reports a user action invokes it through the Raise helper.
        /// </summary>
        private EventHandler<EventArgs> eControlActionDone;
        /// <summary>
        /// Explicit add/remove accessors simply combine and remove delegates on the private field,
        /// so subscribers get normal event semantics while this class raises it via
        /// eControlActionDone.
        /// </summary>
        public event EventHandler<EventArgs> ControlActionDone { add { eControlActionDone += value; } remove { eControlActionDone -= value; } }
        #endregion
        #region Event: ControlsUpdatedEventHandler
        /// <summary>
        /// Readonly handler delegate assigned once in the constructor; this class never subscribes
        /// it itself.
        /// </summary>
        private readonly EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;
        /// <summary>
        /// Handed out so the owner of the update source can subscribe this view model; the getter
        /// always returns the same instance.
        /// </summary>
        public EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get { return _controlsUpdatedEventHandler; } }
        #endregion
        #endregion

        #region Properties
        #region Jog
        #region Jog Rate
        /// <summary>
        /// Example: JogRate 0.0 with controls available gives true; the same rate with controls
        /// unavailable gives false, because both conditions must hold.
        /// </summary>
        public bool JogRateIsZero =>
                Math.Abs(JogRate) < SharedConstants.DoubleValueDifference && _controls.Available;
            //Above: var return value used for command availability checks
            
        public double JogRate
        {
            // The units-mode button decides which stored rate is shown. When it is active the rate
            // in units is read; otherwise the plain rate is read. Switching units therefore
            // changes the displayed number without any value being written.
            get { return BtnJogUnitsModeState ? _controls.GetValue(PMID.JogRateInUnitsID) : _controls.GetValue(PMID.JogRateID); }
            set
            {
                // Compares against the currently displayed rate, whichever ID it comes from, using
                // the shared tolerance rather than exact equality, so tiny rounding differences
                // from text entry raise nothing.
                if (Math.Abs(value - JogRate) < SharedConstants.DoubleValueDifference) return; //Check if value is unchanged
                // The setter never writes to _controls. It only publishes an action tagged with
                // the ID that matches the current units mode, so the listener decides whether and
                // how the new value is stored.
                if (BtnJogUnitsModeState)
                {
                    eControlActionDone.Raise(this, new EventArgs(new ControlAction(PMID.JogRateInUnitsID, value)));
                }
                else
                {
                    // In plain mode this repeats the tolerance check directly against the stored
                    // JogRateID value before publishing.
                    if (Math.Abs(_controls.GetValue(PMID.JogRateID) - value) < SharedConstants.DoubleValueDifference) return;
                    eControlActionDone.Raise(this, new EventArgs(new ControlAction(PMID.JogRateID, value)));
                }
                // Reached only when an action was published. Notifying makes the binding call the
                // getter again, so the box shows what _controls holds at that moment rather than
                // the raw typed text.
                RaisePropertyChanged("JogRate"); //Note: Important to update the TextBox with a leading zero (e.g. ".25" -> "0.25")
            }
        }
        #endregion
        #region Jog Step
        public double JogStep
        {
            // Read live from the controls; the value is refreshed in the UI when JogStepID appears
            // in an update batch.
            get { return _controls.GetValue(PMID.JogStepID); }
            set
            {
                // Like JogRate, the setter only publishes an action and raises no PropertyChanged
                // itself; the box updates when the controls report JogStepID as changed.
                if (Math.Abs(_controls.GetValue(PMID.JogStepID) - value) < SharedConstants.DoubleValueDifference) return; //Check if value is unchanged and return
                eControlActionDone.Raise(this, new EventArgs(new ControlAction(PMID.JogStepID, value)));
            }
        }
        #endregion
        #region Jog Min Max
        public double JogRateMin
        {
            // Limits come only from the controls; the empty setter discards any value a binding
            // tries to write.
            get { return _controls.GetValue(PMID.JogRateMinID); }
            // Might need to be changed to an assignable value if we need to update this from GUI elements
            set {; }
        }
        public double JogRateMax
        {
            get { return _controls.GetValue(PMID.JogRateMaxID); }
            // Might need to be changed to an assignable value if we need to update this from GUI elements
            set {; }
        }
        #endregion

        #region Command Available/Unavaible: Builders
        #region Builder Helpers
        /// <summary>
        /// Builds the ID-to-property-name map used by PmControls_ControlsUpdated. One ID can
        /// refresh several properties, and one property can be listed under several IDs.
        /// </summary>
        private Dictionary<CompositeID, string[]> PropertyObserved_Ini()
        {
            // Guards against rebuilding the map: the readonly field is null only before the
            // constructor assigns it.
            if (_propertyObserved_dict != null) throw new InvalidOperationException(nameof(PropertyObserved_Ini) + " was initiated more than once");

            var propertyObserved_dict = new Dictionary<CompositeID, string[]>();
            propertyObserved_dict.Add(PMID.JogRateID, new string[] { nameof(JogRate), nameof(JogRateIsZero) });
            propertyObserved_dict.Add(PMID.JogRateInUnitsID, new string[] { nameof(JogRate), nameof(JogRateIsZero) });
            propertyObserved_dict.Add(PMID.JogStepID, new string[] { nameof(JogStep) });
            propertyObserved_dict.Add(PMID.JogRateMinID, new string[] { nameof(JogRateMin) });
            propertyObserved_dict.Add(PMID.JogRateMaxID, new string[] { nameof(JogRateMax) });

            // Each jog button ID refreshes both its active state and its enabled flag, since
            // either can change in one update.
            propertyObserved_dict.Add(PMID.BtnJogZeroID, new string[] { nameof(BtnJogZeroState), nameof(BtnJogZeroEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogXMinusID, new string[] { nameof(BtnJogXMinusState), nameof(BtnJogXMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogXPlusID, new string[] { nameof(BtnJogXPlusState), nameof(BtnJogXPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogYMinusID, new string[] { nameof(BtnJogYMinusState), nameof(BtnJogYMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogYPlusID, new string[] { nameof(BtnJogYPlusState), nameof(BtnJogYPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogZMinusID, new string[] { nameof(BtnJogZMinusState), nameof(BtnJogZMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogZPlusID, new string[] { nameof(BtnJogZPlusState), nameof(BtnJogZPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogAMinusID, new string[] { nameof(BtnJogAMinusState), nameof(BtnJogAMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogAPlusID, new string[] { nameof(BtnJogAPlusState), nameof(BtnJogAPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogBMinusID, new string[] { nameof(BtnJogBMinusState), nameof(BtnJogBMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogBPlusID, new string[] { nameof(BtnJogBPlusState), nameof(BtnJogBPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogCMinusID, new string[] { nameof(BtnJogCMinusState), nameof(BtnJogCMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogCPlusID, new string[] { nameof(BtnJogCPlusState), nameof(BtnJogCPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogUMinusID, new string[] { nameof(BtnJogUMinusState), nameof(BtnJogUMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogUPlusID, new string[] { nameof(BtnJogUPlusState), nameof(BtnJogUPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogVMinusID, new string[] { nameof(BtnJogVMinusState), nameof(BtnJogVMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogVPlusID, new string[] { nameof(BtnJogVPlusState), nameof(BtnJogVPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogWMinusID, new string[] { nameof(BtnJogWMinusState), nameof(BtnJogWMinusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogWPlusID, new string[] { nameof(BtnJogWPlusState), nameof(BtnJogWPlusEnabled) });

            // The entries for the jog-rate plus and minus buttons use the Jr spelling for their
            // property names.
            propertyObserved_dict.Add(PMID.BtnJRPlusID, new string[] { nameof(BtnJrPlusState), nameof(BtnJrPlusEnabled) });
            propertyObserved_dict.Add(PMID.BtnJRMinusID, new string[] { nameof(BtnJrMinusState), nameof(BtnJrMinusEnabled) });
            // Both jog-mode IDs also refresh BtnCycleJogStepEnabled, because that flag is computed
            // from the two mode buttons' enabled flags.
            propertyObserved_dict.Add(PMID.BtnJogModeIncID, new string[] { nameof(BtnJogModeIncState), nameof(BtnJogModeIncEnabled), nameof(BtnCycleJogStepEnabled) });
            propertyObserved_dict.Add(PMID.BtnJogModeContID, new string[] { nameof(BtnJogModeContState), nameof(BtnJogModeContEnabled), nameof(BtnCycleJogStepEnabled) });
            // A change of units mode must also refresh JogRate and JogRateIsZero, because the
            // JogRate getter switches to a different stored value.
            propertyObserved_dict.Add(PMID.BtnJogUnitsModeID, new string[] { nameof(BtnJogUnitsModeState), nameof(BtnJogUnitsModeEnabled), nameof(JogRate), nameof(JogRateIsZero) });
            return propertyObserved_dict;
        }
        /// <summary>
        /// Builds the button-ID-to-command map. Reading each command property here creates and
        /// caches its RelayCommand, so later bindings get these same objects.
        /// </summary>
        private Dictionary<CompositeID, ICommand> Commands_Ini()
        {
            if (_commands != null) throw new InvalidOperationException(nameof(Commands_Ini) + " was initiated more than once");
            // The jog axis buttons are not in this map; only the rate, zero, mode, units and
            // step-cycle buttons are registered.
            return new Dictionary<CompositeID, ICommand>() {
                {PMID.BtnJRPlusID, JogRatePlusCommand},
                {PMID.BtnJRMinusID, JogRateMinusCommand },
                {PMID.BtnJogZeroID, JogZeroCommand },
                {PMID.BtnJogModeIncID, JogModeIncCommand },
                {PMID.BtnJogModeContID, JogModeContCommand },
                {PMID.BtnJogUnitsModeID, SwitchJogRateUnitsCommand },
                {PMID.BtnJogIncCycleStepSwitcherId, CycleJogStepCommand },
            };
        }
        #endregion

        /// <summary>
        /// Handles one batch of changed IDs. For each observed ID present in the batch, every
        /// dependent property name is raised. Example: a batch holding only BtnJogUnitsModeID
        /// raises BtnJogUnitsModeState, BtnJogUnitsModeEnabled, JogRate and JogRateIsZero. IDs in
        /// the batch that are not in the map are ignored.
        /// </summary>
        private void PmControls_ControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (CompositeID cID in _propertyObserved_dict.Keys)
            {
                // Membership is tested against the batch's HashSet, so each observed ID costs one
                // lookup however large the batch is.
                if (e.Data.Contains(cID))
                {
                    // Names are raised in map order. A property listed under several changed IDs,
                    // such as JogRate, is raised once per matching ID.
                    for (int p = 0; p < _propertyObserved_dict[cID].Length; p++) RaisePropertyChanged(_propertyObserved_dict[cID][p]);
                }
            }
        }
        #endregion

        #region Command Available/Unavailable: Jog Buttons
        #region Jog Zero
        /// <summary>
        /// Every button below follows the same pair: State reads the active flag and Enabled reads
        /// the enabled flag from the controls.
        /// </summary>
        public bool BtnJogZeroState
        {
            // Reads whether the zero button is currently active in the controls.
            get { return _controls.IsActive(PMID.BtnJogZeroID); }
            // The assigned value is ignored. Raising PropertyChanged forces a two-way binding to
            // re-read the controls' state, so a click cannot leave the button showing a state the
            // controls do not hold.
            set { RaisePropertyChanged("BtnJogZeroState"); }
        }

        /// <summary>
        /// Enabled flags have no setter; they change only through controls updates routed by the
        /// map above.
        /// </summary>
        public bool BtnJogZeroEnabled { get { return _controls.IsEnabled(PMID.BtnJogZeroID); } }
        #endregion

        #region Jog X-
        //Binding for button
        public bool BtnJogXMinusState { get { return _controls.IsActive(PMID.BtnJogXMinusID); } set { RaisePropertyChanged("BtnJogXMinusState"); } }
        public bool BtnJogXMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogXMinusID); } }
        #endregion

        #region Jog X+
        /// <summary>
        /// Same read-only-in-effect pattern as the other axis buttons: the setter discards the
        /// value and re-notifies.
        /// </summary>
        public bool BtnJogXPlusState { get { return _controls.IsActive(PMID.BtnJogXPlusID); } set { RaisePropertyChanged("BtnJogXPlusState"); } }
        public bool BtnJogXPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogXPlusID); } }
        #endregion

        #region Jog Y-
        public bool BtnJogYMinusState { get { return _controls.IsActive(PMID.BtnJogYMinusID); } set { RaisePropertyChanged("BtnJogYMinusState"); } }
        public bool BtnJogYMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogYMinusID); } }
        #endregion

        #region Jog Y+
        public bool BtnJogYPlusState { get { return _controls.IsActive(PMID.BtnJogYPlusID); } set { RaisePropertyChanged("BtnJogYPlusState"); } }
        public bool BtnJogYPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogYPlusID); } }
        #endregion

        #region Jog Z-
        //Binding for button
        public bool BtnJogZMinusState { get { return _controls.IsActive(PMID.BtnJogZMinusID); } set { RaisePropertyChanged("BtnJogZMinusState"); } }
        public bool BtnJogZMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogZMinusID); } }
        #endregion

        #region Jog Z+
        public bool BtnJogZPlusState { get { return _controls.IsActive(PMID.BtnJogZPlusID); } set { RaisePropertyChanged("BtnJogZPlusState"); } }
        public bool BtnJogZPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogZPlusID); } }
        #endregion

        #region Jog A-
        public bool BtnJogAMinusState { get { return _controls.IsActive(PMID.BtnJogAMinusID); } set { RaisePropertyChanged("BtnJogAMinusState"); } }
        public bool BtnJogAMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogAMinusID); } }
        #endregion

        #region Jog A+
        public bool BtnJogAPlusState { get { return _controls.IsActive(PMID.BtnJogAPlusID); } set { RaisePropertyChanged("BtnJogAPlusState"); } }
        public bool BtnJogAPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogAPlusID); } }
        #endregion

        #region Jog B-
        public bool BtnJogBMinusState { get { return _controls.IsActive(PMID.BtnJogBMinusID); } set { RaisePropertyChanged("BtnJogBMinusState"); } }
        public bool BtnJogBMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogBMinusID); } }
        #endregion

        #region Jog B+
        public bool BtnJogBPlusState { get { return _controls.IsActive(PMID.BtnJogBPlusID); } set { RaisePropertyChanged("BtnJogBPlusState"); } }
        public bool BtnJogBPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogBPlusID); } }
        #endregion

        #region Jog C-
        public bool BtnJogCMinusState { get { return _controls.IsActive(PMID.BtnJogCMinusID); } set { RaisePropertyChanged("BtnJogCMinusState"); } }
        public bool BtnJogCMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogCMinusID); } }
        #endregion

        #region Jog C+
        public bool BtnJogCPlusState { get { return _controls.IsActive(PMID.BtnJogCPlusID); } set { RaisePropertyChanged("BtnJogCPlusState"); } }
        public bool BtnJogCPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogCPlusID); } }
        #endregion

        #region Jog U-
        public bool BtnJogUMinusState { get { return _controls.IsActive(PMID.BtnJogUMinusID); } set { RaisePropertyChanged("BtnJogUMinusState"); } }
        public bool BtnJogUMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogUMinusID); } }
        #endregion

        #region Jog U+
        public bool BtnJogUPlusState { get { return _controls.IsActive(PMID.BtnJogUPlusID); } set { RaisePropertyChanged("BtnJogUPlusState"); } }
        public bool BtnJogUPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogUPlusID); } }
        #endregion

        #region Jog V-
        public bool BtnJogVMinusState { get { return _controls.IsActive(PMID.BtnJogVMinusID); } set { RaisePropertyChanged("BtnJogVMinusState"); } }
        public bool BtnJogVMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogVMinusID); } }
        #endregion

        #region Jog V+
        public bool BtnJogVPlusState { get { return _controls.IsActive(PMID.BtnJogVPlusID); } set { RaisePropertyChanged("BtnJogVPlusState"); } }
        public bool BtnJogVPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogVPlusID); } }
        #endregion

        #region Jog W-
        public bool BtnJogWMinusState { get { return _controls.IsActive(PMID.BtnJogWMinusID); } set { RaisePropertyChanged("BtnJogWMinusState"); } }
        public bool BtnJogWMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJogWMinusID); } }
        #endregion

        #region Jog W+
        public bool BtnJogWPlusState { get { return _controls.IsActive(PMID.BtnJogWPlusID); } set { RaisePropertyChanged("BtnJogWPlusState"); } }
        public bool BtnJogWPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJogWPlusID); } }
        #endregion

        /// <summary>
        /// The rate plus and minus buttons use the same state and enabled pattern as the axis
        /// buttons, under the Jr spelling used in the map.
        /// </summary>
        public bool BtnJrPlusState { get { return _controls.IsActive(PMID.BtnJRPlusID); } set { RaisePropertyChanged("BtnJrPlusState"); } }
        public bool BtnJrPlusEnabled { get { return _controls.IsEnabled(PMID.BtnJRPlusID); } }
        public bool BtnJrMinusState { get { return _controls.IsActive(PMID.BtnJRMinusID); } set { RaisePropertyChanged("BtnJrMinusState"); } }
        public bool BtnJrMinusEnabled { get { return _controls.IsEnabled(PMID.BtnJRMinusID); } }

        /// <summary>
        /// Used by SwitchJogRateUnitsCommand as its only guard.
        /// </summary>
        public bool BtnJogUnitsModeEnabled => _controls.IsEnabled(PMID.BtnJogUnitsModeID);
        public bool BtnJogUnitsModeState
        {
            // Drives which rate ID the JogRate getter and setter use.
            get { return _controls.IsActive(PMID.BtnJogUnitsModeID); }
            // Unlike the other state setters, this one neither stores the value nor raises a
            // notification; the displayed state follows the controls only through updates for
            // BtnJogUnitsModeID.
            set
            {
            }
        }

        #endregion
        #region Command Modifiers: Choice Buttons
        /// <summary>
        /// The two mode buttons act as a choice pair, but each state is read independently from the
        /// controls; nothing here forces exactly one to be active.
        /// </summary>
        public bool BtnJogModeIncState { get { return _controls.IsActive(PMID.BtnJogModeIncID); } set { RaisePropertyChanged("BtnJogModeIncState"); } }
        public bool BtnJogModeIncEnabled => _controls.IsEnabled(PMID.BtnJogModeIncID);
        public bool BtnJogModeContState { get { return _controls.IsActive(PMID.BtnJogModeContID); } set { RaisePropertyChanged("BtnJogModeContState"); } }
        public bool BtnJogModeContEnabled => _controls.IsEnabled(PMID.BtnJogModeContID);
        #endregion
        #region Command Modifiers: Other
        /// <summary>
        /// Step cycling needs at least one configured increment and at least one enabled jog-mode
        /// button. Example: an empty increments list gives false even when both mode buttons are
        /// enabled.
        /// </summary>
        public bool BtnCycleJogStepEnabled
        {
            get
            {
                // Any() is checked first, so the mode flags are only read when increments exist.
                return _configurationData.JogIncrementsList.Any() && (BtnJogModeIncEnabled || BtnJogModeContEnabled);
            }
        }
        #endregion
        #endregion
        #endregion

        #region Command Instructions
        #region Jog
        #region Jog Zero
        /// <summary>
        /// Zero, rate-plus and rate-minus are momentary presses. Each marks its button active
        /// locally, refreshes its state binding, then publishes the value 1.
        /// </summary>
        public ICommand JogZeroCommand => _jogZeroCommand ?? (_jogZeroCommand = new RelayCommand(() =>
        {
            // A disabled button silently does nothing, so executing the command from code is also
            // gated by the controls' enabled flag.
            if (!BtnJogZeroEnabled) return;
            // The local write comes before the notification, so the re-read state shows the button
            // as active immediately, without waiting for an update from the controls.
            _controls.SetValue(PMID.BtnJogZeroID, 1);
            RaisePropertyChanged("BtnJogZeroState");
            // Published after the local state change, so listeners see the same value the UI
            // already shows.
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogZeroID, 1
                        )));
        }));
        #endregion

        #region Jog Rate Plus
        /// <summary>
        /// Same sequence as the zero command, applied to the rate-plus button ID.
        /// </summary>
        public ICommand JogRatePlusCommand => _jogRatePlusCommand ?? (_jogRatePlusCommand = new RelayCommand(() =>
        {
            if (!BtnJrPlusEnabled) return;
            _controls.SetValue(PMID.BtnJRPlusID, 1);
            RaisePropertyChanged("BtnJrPlusState");
            eControlActionDone.Raise(this,
                    new EventArgs(new ControlAction(
                    PMID.BtnJRPlusID, 1
                    )));
        }));
        #endregion

        #region Jog Rate Minus
        /// <summary>
        /// Same sequence as the zero command, applied to the rate-minus button ID.
        /// </summary>
        public ICommand JogRateMinusCommand => _jogRateMinusCommand ?? (_jogRateMinusCommand = new RelayCommand(() =>
        {
            if (!BtnJrMinusEnabled) return;
            _controls.SetValue(PMID.BtnJRMinusID, 1);
            RaisePropertyChanged("BtnJrMinusState");
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJRMinusID, 1
                )));
        }));
        #endregion

        #region  Jog Axis X+
        /// <summary>
        /// Axis jogging is press-and-hold. Pressed publishes 1 for the axis button ID and released
        /// publishes 0. Neither writes _controls or raises PropertyChanged, so the button's state
        /// changes only when the controls report it.
        /// </summary>
        public ICommand JogXPlusPressedCommand => _jogXPlusPressedCommand ?? (_jogXPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogXPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogXPlusID, 1
                )));
        }));

        /// <summary>
        /// The release has no enabled check. A 0 is therefore published even if the button was
        /// disabled while it was held.
        /// </summary>
        public ICommand JogXPlusReleasedCommand => _jogXPlusReleasedCommand ?? (_jogXPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogXPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis X-
        /// <summary>
        /// Same press pattern as X+, for the negative X direction.
        /// </summary>
        public ICommand JogXMinusPressedCommand => _jogXMinusPressedCommand ?? (_jogXMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogXMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogXMinusID, 1
                )));
        }));

        /// <summary>
        /// Ungated release for X-, mirroring X+.
        /// </summary>
        public ICommand JogXMinusReleasedCommand => _jogXMinusReleasedCommand ?? (_jogXMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogXMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis Y+
        /// <summary>
        /// Y axis press, gated by the button's enabled flag.
        /// </summary>
        public ICommand JogYPlusPressedCommand => _jogYPlusPressedCommand ?? (_jogYPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogYPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogYPlusID, 1
                )));
        }));

        /// <summary>
        /// Y+ release, published without an enabled check.
        /// </summary>
        public ICommand JogYPlusReleasedCommand => _jogYPlusReleasedCommand ?? (_jogYPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
            new EventArgs(new ControlAction(
            PMID.BtnJogYPlusID, 0
            )));
        }));
        #endregion

        #region  Jog Axis Y-
        public ICommand JogYMinusPressedCommand => _jogYMinusPressedCommand ?? (_jogYMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogYMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogYMinusID, 1
                )));
        }));

        public ICommand JogYMinusReleasedCommand => _jogYMinusReleasedCommand ?? (_jogYMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogYMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis Z+
        /// <summary>
        /// Z, A, B, C, U, V and W axes repeat the X pattern exactly, each with its own plus and
        /// minus button IDs.
        /// </summary>
        public ICommand JogZPlusPressedCommand => _jogZPlusPressedCommand ?? (_jogZPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogZPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogZPlusID, 1
                )));
        }));

        public ICommand JogZPlusReleasedCommand => _jogZPlusReleasedCommand ?? (_jogZPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogZPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis Z-
        public ICommand JogZMinusPressedCommand => _jogZMinusPressedCommand ?? (_jogZMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogZMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogZMinusID, 1
                )));
        }));

        public ICommand JogZMinusReleasedCommand => _jogZMinusReleasedCommand ?? (_jogZMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogZMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis A+
        public ICommand JogAPlusPressedCommand => _jogAPlusPressedCommand ?? (_jogAPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogAPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogAPlusID, 1
                )));
        }));

        public ICommand JogAPlusReleasedCommand => _jogAPlusReleasedCommand ?? (_jogAPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogAPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis A-
        public ICommand JogAMinusPressedCommand => _jogAMinusPressedCommand ?? (_jogAMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogAMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogAMinusID, 1
                )));
        }));

        public ICommand JogAMinusReleasedCommand => _jogAMinusReleasedCommand ?? (_jogAMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogAMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis B+
        public ICommand JogBPlusPressedCommand => _jogBPlusPressedCommand ?? (_jogBPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogBPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogBPlusID, 1
                )));
        }));

        public ICommand JogBPlusReleasedCommand => _jogBPlusReleasedCommand ?? (_jogBPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogBPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis B-
        public ICommand JogBMinusPressedCommand => _jogBMinusPressedCommand ?? (_jogBMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogBMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogBMinusID, 1
                )));
        }));

        public ICommand JogBMinusReleasedCommand => _jogBMinusReleasedCommand ?? (_jogBMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogBMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis C+
        public ICommand JogCPlusPressedCommand => _jogCPlusPressedCommand ?? (_jogCPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogCPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogCPlusID, 1
                )));
        }));

        public ICommand JogCPlusReleasedCommand => _jogCPlusReleasedCommand ?? (_jogCPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogCPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis C-
        public ICommand JogCMinusPressedCommand => _jogCMinusPressedCommand ?? (_jogCMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogCMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogCMinusID, 1
                )));
        }));

        public ICommand JogCMinusReleasedCommand => _jogCMinusReleasedCommand ?? (_jogCMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogCMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis U+
        public ICommand JogUPlusPressedCommand => _jogUPlusPressedCommand ?? (_jogUPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogUPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogUPlusID, 1
                )));
        }));

        public ICommand JogUPlusReleasedCommand => _jogUPlusReleasedCommand ?? (_jogUPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogUPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis U-
        public ICommand JogUMinusPressedCommand => _jogUMinusPressedCommand ?? (_jogUMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogUMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogUMinusID, 1
                )));
        }));

        public ICommand JogUMinusReleasedCommand => _jogUMinusReleasedCommand ?? (_jogUMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogUMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis V+
        public ICommand JogVPlusPressedCommand => _jogVPlusPressedCommand ?? (_jogVPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogVPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogVPlusID, 1
                )));
        }));

        public ICommand JogVPlusReleasedCommand => _jogVPlusReleasedCommand ?? (_jogVPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogVPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis V-
        public ICommand JogVMinusPressedCommand => _jogVMinusPressedCommand ?? (_jogVMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogVMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogVMinusID, 1
                )));
        }));

        public ICommand JogVMinusReleasedCommand => _jogVMinusReleasedCommand ?? (_jogVMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogVMinusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis W+
        public ICommand JogWPlusPressedCommand => _jogWPlusPressedCommand ?? (_jogWPlusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogWPlusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogWPlusID, 1
                )));
        }));

        public ICommand JogWPlusReleasedCommand => _jogWPlusReleasedCommand ?? (_jogWPlusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogWPlusID, 0
                        )));
        }));
        #endregion

        #region  Jog Axis W-
        public ICommand JogWMinusPressedCommand => _jogWMinusPressedCommand ?? (_jogWMinusPressedCommand = new RelayCommand(() =>
        {
            if (!BtnJogWMinusEnabled) return;
            eControlActionDone.Raise(this,
                new EventArgs(new ControlAction(
                PMID.BtnJogWMinusID, 1
                )));
        }));

        /// <summary>
        /// Last ungated release; every axis direction ends with a matching 0 action.
        /// </summary>
        public ICommand JogWMinusReleasedCommand => _jogWMinusReleasedCommand ?? (_jogWMinusReleasedCommand = new RelayCommand(() =>
        {
            eControlActionDone.Raise(this,
                        new EventArgs(new ControlAction(
                        PMID.BtnJogWMinusID, 0
                        )));
        }));
        #endregion
        #endregion

        #region Command Modifiers
        #region Jog Mode
        #region Jog Mode Incremental 
        /// <summary>
        /// Requests incremental jogging. It does nothing when the button is disabled or already
        /// active, so repeated clicks publish at most one action until the controls report a
        /// change.
        /// </summary>
        public ICommand JogModeIncCommand => _jogModeIncCommand ?? (_jogModeIncCommand = new RelayCommand(() =>
        {
            if (!BtnJogModeIncEnabled) return;
            // Because of this check, CycleJogStepCommand can call this command without risking a
            // duplicate mode action.
            if (BtnJogModeIncState) return; // already in INCREMENTAL mode
            eControlActionDone.Raise(this,
                       new EventArgs(new ControlAction(
                       PMID.BtnJogModeIncID, 1
                       )));
        }));

        #endregion

        #region Jog Mode Continuous
        /// <summary>
        /// Requests continuous jogging, with the same disabled and already-active guards as the
        /// incremental command.
        /// </summary>
        public ICommand JogModeContCommand => _jogModeContCommand ?? (_jogModeContCommand = new RelayCommand(() =>
        {
            if (!BtnJogModeContEnabled) return;
            // Because of this check, calling this command from CycleJogStepCommand while already
            // continuous publishes nothing.
            if (BtnJogModeContState) return; // already in CONTINUOUS mode
            eControlActionDone.Raise(this,
                       new EventArgs(new ControlAction(
                       PMID.BtnJogModeContID, 1
                       )));
        }));
        #endregion
        #endregion
        #region Jog JogRates Switch Units
        /// <summary>
        /// Unlike the mode commands, this always publishes 1 whatever the current units state, as
        /// long as the button is enabled; the controls decide the resulting state.
        /// </summary>
        public ICommand SwitchJogRateUnitsCommand => _switchJogRateUnitsCommand ?? (_switchJogRateUnitsCommand = new RelayCommand(() =>
        {
            if (BtnJogUnitsModeEnabled)
            {
                // The displayed rate changes only later, when BtnJogUnitsModeID arrives in an
                // update and JogRate is re-notified through the map.
                eControlActionDone.Raise(this, new EventArgs(new ControlAction(PMID.BtnJogUnitsModeID, 1)));
            }
        }));
        #endregion

        #region Jog Step
        /// <summary>
        /// Advances to the next configured jog increment, wrapping to the first. Entries flagged
        /// IsContinuous switch to continuous mode instead of being selected as a step. From
        /// continuous mode, a press returns to incremental mode first.
        /// </summary>
        public ICommand CycleJogStepCommand => _cycleJogStepCommand ?? (_cycleJogStepCommand = new RelayCommand(() =>
        {
            // This already covers an empty list and both mode buttons being disabled.
            if (!BtnCycleJogStepEnabled) return;

            // The list is indexed and counted below, so it must support IndexOf, Count and an
            // indexer.
            var increments = _configurationData.JogIncrementsList;
            // Second emptiness check, on the list just read.
            if (!increments.Any()) return;

            // A press while continuous only requests incremental mode and keeps the current step;
            // the next press then resumes cycling.
            if (BtnJogModeContState)
            {
                //Leaving continuous mode: switch back to incremental jogging
                JogModeIncCommand.Execute(null);
                return;
            }

            //Logic: Select next step in JogIncrementsList:
            int index;
            // When the selected entry still matches the live step value, its own position in the
            // list is the starting point.
            if (_configurationData.SelectedJogIncrementValue != null
                && Math.Abs(_configurationData.SelectedJogIncrementValue.Value - JogStep) < SharedConstants.DoubleValueDifference)
            {
                // If the selected entry is not found in the list, IndexOf gives -1, so the next
                // step below becomes the first entry.
                index = increments.IndexOf(_configurationData.SelectedJogIncrementValue);
            }
            else
            {
                // The live step differs from the selection, for example because it was changed
                // elsewhere. The entry whose value matches the live step is searched instead; with
                // no selection at all, the search is skipped.
                JogStep step = _configurationData.SelectedJogIncrementValue == null
                    ? null
                    : increments.FirstOrDefault(
                        n => Math.Abs(n.Value - JogStep) < SharedConstants.DoubleValueDifference);
                // Neither the selection nor the live value matches any entry, so cycling restarts
                // at the first entry instead of advancing.
                if (step == null)
                {
                    // The selection is written before JogStep so both refer to the same entry.
                    _configurationData.SelectedJogIncrementValue = increments.First();
                    // Publishes the first entry's value as a step action. The returned early exit
                    // means this press selects the first entry rather than the one after it.
                    JogStep = _configurationData.SelectedJogIncrementValue.Value;//updates the text box
                    return;
                }
                // Example: increments 0.1, 1, 10 and a selection of 10 with a live step of 1 gives
                // index 1 here.
                index = increments.IndexOf(step);
            }

            // Wraps at the end. Example: with four entries and index 3, index + 1 equals Count, so
            // the first entry is chosen.
            JogStep newStep = index + 1 < increments.Count
                ? increments[index + 1]
                : increments.First();
            // A continuous marker is never used as a step value. Example: entries 0.1, 1, 10 and a
            // continuous marker, starting at 10 (index 2): the marker is next, so continuous mode
            // is requested and index + 2 = 4 wraps to 0.1.
            if (newStep.IsContinuous)
            {
                JogModeContCommand.Execute(null);
                // Only one entry is skipped, so two continuous markers in a row would leave the
                // second one selected.
                newStep = index + 2 < increments.Count
                    ? increments[index + 2]
                    : increments.First();
            }
            // Goes through the JogStep setter, which publishes an action only if the value differs
            // from the live step by at least the tolerance.
            JogStep = newStep.Value;//updates the text box
            // Stored after the step is published, so the next press starts its search from this
            // entry.
            _configurationData.SelectedJogIncrementValue = newStep;
        }));
        #endregion
        #endregion
        #endregion
    }
}
