/*
 * Presents the spindle, mist and flood controls held in a PmControls store to a WPF view. Property
 * getters read live values and active or enabled flags straight from _PmControls by PMID. When a
 * controls-updated notification arrives, its set of changed IDs is looked up in
 * _viewMemberChangedMap, and PropertyChanged is raised for the dependent properties. Button
 * commands write 1.0 to their control, re-raise its state and publish ControlActionDone. The
 * percent setter only publishes the requested value. During a slider drag, the slider's binding is
 * swapped for a one-way copy and restored at drag end, so only the final position is published.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

using PMConstants = BrilaDex.GUI.Constants.PMConstants;
using System.Windows.Controls.Primitives;
using System.Globalization;
using System;

namespace BrilaDex.GUI.ViewModels
{
    public partial class SpindleControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Readonly backing for ControlsUpdatedEventHandler, so the same delegate instance comes
        /// back on every read and a publisher can detach it with the instance it attached.
        /// </summary>
        private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;

        /// <summary>
        /// Single source of every displayed value; getters read it on each call instead of caching,
        /// so a raised PropertyChanged always makes the view fetch the current value.
        /// </summary>
        private readonly PmControls _PmControls;
        /// <summary>
        /// Its ControlInput flag is true only between DragStarted and DragCompleted.
        /// </summary>
        private readonly ClientVisualState _ClientVisualState;

        /// <summary>
        /// Changed control ID to the names of the properties that must be re-read when that ID is
        /// reported as updated.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _viewMemberChangedMap;
        private readonly Dictionary<CompositeID, ICommand> _commandMap;

        /// <summary>
        /// Holds the slider's original Value binding from DragStarted until DragCompleted puts it
        /// back.
        /// </summary>
        private Binding _SliderBinding;

    #region CommandMembers
        private ICommand _SpPlusCommand;
        private ICommand _SpMinusCommand;
        private ICommand _SpCwCommand;
        private ICommand _SpNormalCommand;
        private ICommand _SpCcwCommand;
        private ICommand _SpToggleStateCommand;
        private ICommand _MistToggleCommand;
        private ICommand _FloodToggleCommand;
        private ICommand _DragStartedCommand;
        private ICommand _DragCompletedCommand;

        #endregion

    #region ConstructorAndDestructor
  #region Constructor
        #endregion

  #region Destructor
        #endregion
    #endregion

        #region Methods
            #region CommandInterfaceComplianceMethods

        /// <summary>
        /// Builds the button-ID-to-command table; reading each command property here creates and
        /// caches it, so the table holds the same instances the view binds to.
        /// </summary>
        private Dictionary<CompositeID, ICommand> InitializeCommands()
        {
            // Throws instead of rebuilding, so an existing table is never replaced by a second
            // build.
            if (_commandMap != null)
            {
                throw new InvalidOperationException($"{nameof(_commandMap)} has already been initialized.");
            }

            // The drag commands are left out because they are not tied to a control ID.
            var commandMap = new Dictionary<CompositeID, ICommand>
                             {
                                 { PMID.BtnSpCWID, SpCwCommand },
                                 { PMID.BtnSpCCWID, SpCcwCommand },
                                 { PMID.BtnSpPlusID, SpPlusCommand },
                                 { PMID.BtnSpMinusID, SpMinusCommand },
                                 { PMID.BtnSpNormalID, SpNormalCommand },
                                 { PMID.BtnSpToggleID, SpToggleCommand },
                                 { PMID.BtnMistToggleID, MistToggleCommand },
                                 { PMID.BtnFloodToggleID, FloodToggleCommand }
                             };

            return commandMap;
        }

        /// <summary>
        /// Builds the ID-to-property-names table that ControlUpdateEventHandler walks.
        /// </summary>
        private Dictionary<CompositeID, string[]> InitializeViewMemberCollection()
        {
            if (_viewMemberChangedMap != null)
            {
                throw new InvalidOperationException($"{nameof(_viewMemberChangedMap)} has already been initialized.");
            }

            var viewMemberChangedMap = new Dictionary<CompositeID, string[]>
                                       {
                                           {PMID.SpCurPercentID, new []{nameof(SpCurPercent), nameof(SpindleIsOverriden)}},
                                           {PMID.SpCurMinuteID, new []{nameof(SpCurMinute)}},
                                           {PMID.SpLowID, new []{nameof(SpLow)}},
                                           {PMID.SpNormalID, new []{nameof(SpNormal)}},
                                           {PMID.SpHighID, new []{nameof(SpHigh)}},
                                           {PMID.BtnSpPlusID, new []{nameof(BtnSpPlusState), nameof(BtnSpPlusEnabled)}},
                                           {PMID.BtnSpMinusID, new []{nameof(BtnSpMinusState), nameof(BtnSpMinusEnabled)}},
                                           {PMID.BtnSpCWID, new []{nameof(BtnSpCwState), nameof(BtnSpCwEnabled)}},
                                           {PMID.BtnSpNormalID, new []{nameof(BtnSpNormalState), nameof(BtnSpNormalEnabled)}},
                                           {PMID.BtnSpCCWID, new []{nameof(BtnSpCcwState), nameof(BtnSpCcwEnabled)}},
                                           {PMID.BtnSpToggleID, new []{nameof(BtnSpToggleState), nameof(BtnSpToggleEnabled)}},
                                           {PMID.BtnMistToggleID, new []{nameof(BtnMistToggleState), nameof(BtnMistToggleEnabled)}},
                                           {PMID.BtnFloodToggleID, new []{nameof(BtnFloodToggleState), nameof(BtnFloodToggleEnabled)}},
                                           {PMID.SpindleSpeedFromGcodeId, new[]{nameof(SpindleSpeedFromGcode)}},
                                           {PMID.LedSpindleChangingId, new[]{nameof(LedSpindleChanging)}}
                                       };

            return viewMemberChangedMap;
        }


        #endregion

        #region CommandMethods
            #region SEPlusCommandMethods
        /// <summary>
        /// Every Do*Command below follows this shape. The relay commands are built without a
        /// can-execute check, so the enabled flag is tested here and a press on a disabled button
        /// does nothing.
        /// </summary>
        private void DoSpPlusCommand()
        {
            if (BtnSpPlusEnabled)
            {
                // A press is written as 1.0 to the button's control, and the published
                // ControlAction carries 1 with an empty text.
                _PmControls.SetValue(PMID.BtnSpPlusID, 1.0);
                // Raised at once so the view re-reads the button state without waiting for the
                // next controls-updated notification.
                RaisePropertyChanged("BtnSpPlusState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpPlusID, 1, "")));
            }
        }
#endregion SE

            #region SEMinus Command Methods
        private void DoSpMinusCommand()
        {
            if (BtnSpMinusEnabled)
            {
                _PmControls.SetValue(PMID.BtnSpMinusID, 1.0);
                RaisePropertyChanged("BtnSpMinusState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpMinusID, 1, "")));
            }
        }
        #endregion SE

            #region SE CW Command Methods
        private void DoSpCwCommand()
        {
            if (BtnSpCwEnabled)
            {
                _PmControls.SetValue(PMID.BtnSpCWID, 1.0);
                RaisePropertyChanged("BtnSpCwState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpCWID, 1, "")));
            }
        }
        #endregion SE

            #region SE Normal Command Methods
        private void DoSpNormalCommand()
        {
            if (BtnSpNormalEnabled)
            {
                _PmControls.SetValue(PMID.BtnSpNormalID, 1.0);
                RaisePropertyChanged("BtnSpNormalState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpNormalID, 1, "")));
            }
        }
        #endregion SE

            #region SE CCW Command Methods
        private void DoSpCcwCommand()
        {
            if (BtnSpCcwEnabled)
            {
                _PmControls.SetValue(PMID.BtnSpCCWID, 1.0);
                RaisePropertyChanged("BtnSpCcwState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpCCWID, 1, "")));
            }
        }
        #endregion SE

            #region SE Toggle Command Methods
        private void DoSpToggleCommand()
        {
            if (BtnSpToggleEnabled)
            {
                _PmControls.SetValue(PMID.BtnSpToggleID, 1.0);
                RaisePropertyChanged("BtnSpToggleState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSpToggleID, 1, "")));
            }
        }
        #endregion SE

            #region Mist Toggle Command Methods
        private void DoMistToggleCommand()
        {
            if (BtnMistToggleEnabled)
            {
                _PmControls.SetValue(PMID.BtnMistToggleID, 1.0);
                RaisePropertyChanged("BtnMistToggleState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnMistToggleID, 1, "")));
            }
        }
        #endregion SE

            #region Flood Toggle Command Methods
        private void DoFloodToggleCommand()
        {
            if (BtnFloodToggleEnabled)
            {
                _PmControls.SetValue(PMID.BtnFloodToggleID, 1.0);
                RaisePropertyChanged("BtnFloodToggleState");
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFloodToggleID, 1, "")));
            }
        }
        #endregion SE

            #region Drag Started Command Methods
        /// <summary>
        /// Decouples the slider from SpCurPercent while the thumb moves, so intermediate positions
        /// are not written through the SpCurPercent setter and published as actions.
        /// </summary>
        private void DragStarted(DragStartedEventArgs e)
        {
            Slider slider = e.Source as Slider;
            if (slider != null)
            {
                // Stored even when null; DragCompleted restores whatever was saved here.
                Binding bdgCurPercent = BindingOperations.GetBinding(slider, Slider.ValueProperty);
                SliderBinding = bdgCurPercent;
                if (bdgCurPercent != null)
                {
                    // The replacement copies only the Path, so it resolves against the slider's
                    // DataContext. Being OneWay, it lets the source still move the slider but
                    // never writes the slider's value back.
                    Binding bdgShuttleControl = new Binding { Path = bdgCurPercent.Path, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                    BindingOperations.ClearBinding(slider, Slider.ValueProperty);
                    BindingOperations.SetBinding(slider, Slider.ValueProperty, bdgShuttleControl);
                }
            }
            // Flag stays set for the whole drag and is cleared in DragCompleted.
            _ClientVisualState.ControlInput = true;
        }
        #endregion SE

            #region Drag Completed Command Methods
        /// <summary>
        /// Publishes the final slider position once, then puts the original binding back and clears
        /// the saved copy.
        /// </summary>
        private void DragCompleted(DragCompletedEventArgs e)
        {
            Slider slider = e.Source as Slider;
            if (slider != null)
            {
                // The setter publishes the value as a ControlAction rather than storing it; the
                // slider shows it only after _PmControls reports the new value.
                SpCurPercent = slider.Value;
                BindingOperations.ClearBinding(slider, Slider.ValueProperty);
                BindingOperations.SetBinding(slider, Slider.ValueProperty, SliderBinding);
            }
            SliderBinding = null;
            _ClientVisualState.ControlInput = false;
        }
        #endregion

            #endregion

        #region EventHandlers
        /// <summary>
        /// Example: if e.Data holds SpCurPercentID and BtnSpPlusID, this raises SpCurPercent,
        /// SpindleIsOverriden, BtnSpPlusState and BtnSpPlusEnabled, in the map's key order.
        /// </summary>
        private void ControlUpdateEventHandler(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (var cid in _viewMemberChangedMap.Keys)
            {
                // IDs in e.Data that have no entry in the map are ignored; the loop runs over the
                // map's keys, not over the reported set.
                if (e.Data.Contains(cid))
                {
                    var viewMemberChanged = _viewMemberChangedMap[cid];
                    for (int index = 0; index < viewMemberChanged.Length; index++)
                    {
                        RaisePropertyChanged(viewMemberChanged[index]);
                    }
                }
            }
        }

  #endregion

  #region Accessors
        /// <summary>
        /// Published on each accepted button press and each SpCurPercent write.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// Exposes the stored handler so a publisher of control updates can attach it.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler => _controlsUpdatedEventHandler;

        public Binding SliderBinding
        {
            get { return _SliderBinding; }
            set { _SliderBinding = value; }
        }

        /// <summary>
        /// True when the rounded current percent differs from SpNormal by exact equality. For
        /// example, SpNormal 100 and a current value of 95 give true. Because only SpCurPercent is
        /// rounded, a fractional SpNormal compares unequal. The empty setter discards writes from
        /// two-way bindings.
        /// </summary>
        public bool SpindleIsOverriden
        {
            get => SpCurPercent.Equals(SpNormal) == false;
            set { }
        }
        public double SpCurPercent
        {
            // Rounded to PMConstants.RoundToZero digits before display and comparison.
            get { return Math.Round(_PmControls.GetValue(PMID.SpCurPercentID), PMConstants.RoundToZero); }
            // Nothing is stored; the requested percent only travels out through ControlActionDone.
            set { ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.SpCurPercentID, value, ""))); }
        }
        public string SpCurMinute
        {
            // Formatted with the invariant culture, so the decimal separator does not change with
            // the UI culture.
            get { return Math.Round(_PmControls.GetValue(PMID.SpCurMinuteID), PMConstants.RoundToZero).ToString(CultureInfo.InvariantCulture); }
            set { }
        }

        /// <summary>
        /// SpLow, SpNormal and SpHigh are read-only in effect; the empty setters only let two-way
        /// bindings write without error.
        /// </summary>
        public double SpLow
        {
            get { return _PmControls.GetValue(PMID.SpLowID); }
            set { }
        }
        public double SpNormal
        {
            get { return _PmControls.GetValue(PMID.SpNormalID); }
            set { }
        }
        public double SpHigh
        {
            get { return _PmControls.GetValue(PMID.SpHighID); }
            set { }
        }

        /// <summary>
        /// The state setters ignore the value and re-raise the change, so a toggled view control
        /// snaps back to what _PmControls reports as active.
        /// </summary>
        public bool BtnSpPlusState 
        {
            get { return _PmControls.IsActive(PMID.BtnSpPlusID); }
            set { RaisePropertyChanged("BtnSpPlusState"); }
        }
        /// <summary>
        /// The Enabled properties are get-only and refresh through the ID map or the command
        /// guards.
        /// </summary>
        public bool BtnSpPlusEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpPlusID); }
        }

        public bool BtnSpMinusState
        {
            get { return _PmControls.IsActive(PMID.BtnSpMinusID); }
            set { RaisePropertyChanged("BtnSpMinusState"); }
        }
        public bool BtnSpMinusEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpMinusID); }
        }

        public bool BtnSpCwState
        {
            get { return _PmControls.IsActive(PMID.BtnSpCWID); }
            set { RaisePropertyChanged("BtnSpCwState"); }
        }
        public bool BtnSpCwEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpCWID); }
        }

        public bool BtnSpNormalState
        {
            get { return _PmControls.IsActive(PMID.BtnSpNormalID); }
            set { RaisePropertyChanged("BtnSpNormalState"); }
        }
        public bool BtnSpNormalEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpNormalID); }
        }

        public bool BtnSpCcwState
        {
            get { return _PmControls.IsActive(PMID.BtnSpCCWID); }
            set { RaisePropertyChanged("BtnSpCcwState"); }
        }
        public bool BtnSpCcwEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpCCWID); }
        }

        public bool BtnSpToggleState
        {
            get { return _PmControls.IsActive(PMID.BtnSpToggleID); }
            set { RaisePropertyChanged("BtnSpToggleState"); }
        }
        public bool BtnSpToggleEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnSpToggleID); }
        }

        public bool BtnMistToggleState
        {
            get { return _PmControls.IsActive(PMID.BtnMistToggleID); }
            set { RaisePropertyChanged("BtnMistToggleState"); }
        }
        public bool BtnMistToggleEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnMistToggleID); }
        }

        public bool BtnFloodToggleState
        {
            get { return _PmControls.IsActive(PMID.BtnFloodToggleID); }
            set { RaisePropertyChanged("BtnFloodToggleState"); }
        }
        public bool BtnFloodToggleEnabled
        {
            get { return _PmControls.IsEnabled(PMID.BtnFloodToggleID); }
        }

        /// <summary>
        /// Raw value with no rounding, unlike SpCurPercent.
        /// </summary>
        public double SpindleSpeedFromGcode
        {
            get
            {
                return _PmControls.GetValue(PMID.SpindleSpeedFromGcodeId);
            }
        }

        /// <summary>
        /// The setter ignores the value and re-raises the change, so the view re-reads the active
        /// flag from _PmControls.
        /// </summary>
        public bool LedSpindleChanging
        {
            get { return _PmControls.IsActive(PMID.LedSpindleChangingId); }
            set { RaisePropertyChanged("LedSpindleChanging"); }
        }

        /// <summary>
        /// Each command getter creates its RelayCommand on first read and returns the cached
        /// instance afterwards.
        /// </summary>
        public ICommand SpPlusCommand
        {
            get { return _SpPlusCommand ?? (_SpPlusCommand = new RelayCommand(DoSpPlusCommand)); }
        }
        public ICommand SpMinusCommand
        {
            get { return _SpMinusCommand ?? (_SpMinusCommand = new RelayCommand(DoSpMinusCommand)); }
        }
        public ICommand SpCwCommand
        {
            get { return _SpCwCommand ?? (_SpCwCommand = new RelayCommand(DoSpCwCommand)); }
        }
        public ICommand SpNormalCommand
        {
            get { return _SpNormalCommand ?? (_SpNormalCommand = new RelayCommand(DoSpNormalCommand)); }
        }
        public ICommand SpCcwCommand
        {
            get { return _SpCcwCommand ?? (_SpCcwCommand = new RelayCommand(DoSpCcwCommand)); }
        }
        /// <summary>
        /// Backed by _SpToggleStateCommand, not a field named after the property.
        /// </summary>
        public ICommand SpToggleCommand
        {
            get { return _SpToggleStateCommand ?? (_SpToggleStateCommand = new RelayCommand(DoSpToggleCommand)); }
        }
        public ICommand MistToggleCommand
        {
            get { return _MistToggleCommand ?? (_MistToggleCommand = new RelayCommand(DoMistToggleCommand)); }
        }
        public ICommand FloodToggleCommand
        {
            get { return _FloodToggleCommand ?? (_FloodToggleCommand = new RelayCommand(DoFloodToggleCommand)); }
        }
        /// <summary>
        /// Typed by the drag event arguments it expects to receive, which carry the Slider as
        /// Source.
        /// </summary>
        public ICommand DragStartedCommand
        {
            get { return _DragStartedCommand ?? (_DragStartedCommand = new RelayCommand<DragStartedEventArgs>(DragStarted)); }
        }
        public ICommand DragCompletedCommand
        {
            get { return _DragCompletedCommand ?? (_DragCompletedCommand = new RelayCommand<DragCompletedEventArgs>(DragCompleted)); }
        }
        #endregion
        #endregion
    }
}
