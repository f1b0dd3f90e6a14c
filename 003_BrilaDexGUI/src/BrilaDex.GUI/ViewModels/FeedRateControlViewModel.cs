/*
 * Presents feed-rate values and feed-rate button states that are read live from a PmControls
 * presenter keyed by PMID identifiers, and turns user clicks and slider moves into ControlAction
 * events for listeners. Incoming change notifications arrive through OnControlsUpdated as a set of
 * changed identifiers, which are mapped to bound property names so the view rereads them from the
 * presenter. While the slider is being dragged, the handler is detached from MainCore so incoming
 * updates cannot move it. DragStarted and DragCompleted therefore have to come in pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    public partial class FeedRateControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Raised for every user action, carrying the control identifier, the requested value and
        /// an empty string. Button commands always send 1.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        private readonly PmControls _controlPresenter;
        /// <summary>
        /// Maps each button identifier to its command, as built by getCmdBindings.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _CommandBindings;
        /// <summary>
        /// Maps a presenter identifier to every bound property that reads it, so one identifier can
        /// refresh several properties. Read only by OnControlsUpdated.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _controlUpdatedPropNames;
        /// <summary>
        /// Each get converts the method group to a new delegate. The -= in DragStarted still
        /// removes the one added earlier, because delegates with the same target and method compare
        /// equal.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get { return OnControlsUpdated; } }

        /// <summary>
        /// Its ControlInput flag is true only between DragStarted and DragCompleted.
        /// </summary>
        private readonly ClientVisualState _ui;

        /// <summary>
        /// These command fields start null and are filled on first access by the matching public
        /// command property.
        /// </summary>
        private ICommand _BtnFRPlusCommand;
        private ICommand _BtnFRMinusCommand;
        private ICommand _BtnFRMinCommand;
        private ICommand _BtnFRNormalCommand;
        private ICommand _BtnFRMaxCommand;
        private ICommand _DragStartedCommand;
        private ICommand _DragCompletedCommand;
        private ICommand _BtnLockFroSroCmd;

        /// <summary>
        /// Walks the known identifiers rather than the incoming set, so changed identifiers with no
        /// entry in the map are ignored. For example, a set holding only FRCurPercentID raises
        /// FrCurPercent and then FeedIsOverriden.
        /// </summary>
        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> args)
        {
            foreach (var key in _controlUpdatedPropNames.Keys)
            {
                if (!args.Data.Contains(key)) continue;
                for (var i = 0; i < _controlUpdatedPropNames[key].Length; i ++)
                    RaisePropertyChanged(_controlUpdatedPropNames[key][i]);
            }
        }

        public bool FeedIsOverriden
        {
            // Uses exact equality, with no tolerance. A current value of 100 against a normal
            // value of 100 gives false, and 100.0001 gives true.
            get { return !FrCurPercent.Equals(FrNormal); }
        }

        public double FrCurPercent
        {
            get { return _controlPresenter.GetValue(PMID.FRCurPercentID); }
            // The setter never writes to the presenter. It only announces the request, so the
            // getter keeps returning the presenter's value until an update for FRCurPercentID
            // arrives.
            set
            {
                // Values within SharedConstants.DoubleValueDifference of the current one are
                // dropped, so slider jitter does not flood listeners with actions.
                if (Math.Abs(_controlPresenter.GetValue(PMID.FRCurPercentID) - value) < SharedConstants.DoubleValueDifference)
                    return;
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.FRCurPercentID, value, "")));
                // Forces the binding to reread the presenter's value, which can pull the slider
                // back to the old value until the new one is applied.
                RaisePropertyChanged("FrCurPercent");
            }
        }

        public double FrCurMinute
        {
            get { return _controlPresenter.GetValue(PMID.FRCurMinuteID); }
        }

        public double FrCurRev
        {
            get { return _controlPresenter.GetValue(PMID.FRCurRevID); }
        }

        public double FrMin
        {
            get { return _controlPresenter.GetValue(PMID.FRMinID); }
        }

        public double FrNormal
        {
            get { return _controlPresenter.GetValue(PMID.FRNormalID); }
        }

        public double FrMax
        {
            get { return _controlPresenter.GetValue(PMID.FRMaxID); }
        }

        public bool BtnFrPlusState
        {
            get { return _controlPresenter.IsActive(PMID.BtnFRPlusID); }
            // The assigned value is discarded. Setting the property only tells the binding to
            // reread the state from the presenter.
            set { RaisePropertyChanged("BtnFrPlusState"); }
        }

        public bool BtnFrPlusEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnFRPlusID); }
        }

        public bool BtnFrMinusState
        {
            get { return _controlPresenter.IsActive(PMID.BtnFRMinusID); }
            set { RaisePropertyChanged("BtnFrMinusState"); }
        }

        public bool BtnFrMinusEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnFRMinusID); }
        }

        public bool BtnFrMinState
        {
            get { return _controlPresenter.IsActive(PMID.BtnFRMinID); }
            set { RaisePropertyChanged("BtnFrMinState"); }
        }

        public bool BtnFrMinEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnFRMinID); }
        }

        public bool BtnFrNormalState
        {
            get { return _controlPresenter.IsActive(PMID.BtnFRNormalID); }
            set { RaisePropertyChanged("BtnFrNormalState"); }
        }

        public bool BtnFrNormalEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnFRNormalID); }
        }

        public bool BtnFrMaxState
        {
            get { return _controlPresenter.IsActive(PMID.BtnFRMaxID); }
            set { RaisePropertyChanged("BtnFrMaxState"); }
        }

        public bool BtnFrMaxEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnFRMaxID); }
        }

        public bool BtnSyncFroSroEnabled
        {
            get { return _controlPresenter.IsEnabled(PMID.BtnLockFroSroId); }
        }

        public bool BtnSyncFroSroState
        {
            get { return _controlPresenter.IsActive(PMID.BtnLockFroSroId); }
            set { RaisePropertyChanged("BtnSyncFroSroState"); }
        }

        public double FeedRateFromGcode
        {
            get { return _controlPresenter.GetValue(PMID.FeedRateFromGcodeId); }
        }

        /// <summary>
        /// Each command is created once on first access and then cached, so bindings always get the
        /// same instance.
        /// </summary>
        public ICommand FeedRatePlusCommand { get { return _BtnFRPlusCommand ?? (_BtnFRPlusCommand = new RelayCommand(FeedRatePlusCommandExec)); } }
        public ICommand FeedRateMinusCommand { get { return _BtnFRMinusCommand ?? (_BtnFRMinusCommand = new RelayCommand(FeedRateMinusCommandExec)); } }
        public ICommand FeedRateMinCommand { get { return _BtnFRMinCommand ?? (_BtnFRMinCommand = new RelayCommand(FeedRateMinCommandExec)); } }
        public ICommand FeedRateNormalCommand { get { return _BtnFRNormalCommand ?? (_BtnFRNormalCommand = new RelayCommand(FeedRateNormalCommandExec)); } }
        public ICommand FeedRateMaxCommand { get { return _BtnFRMaxCommand ?? (_BtnFRMaxCommand = new RelayCommand(FeedRateMaxCommandExec)); } }
        /// <summary>
        /// The drag event arguments are accepted to match the Thumb drag events but are not used by
        /// the handlers.
        /// </summary>
        public ICommand DragStartedCommand { get { return _DragStartedCommand ?? (_DragStartedCommand = new RelayCommand<DragStartedEventArgs>(DragStarted)); } }
        public ICommand DragCompletedCommand { get { return _DragCompletedCommand ?? (_DragCompletedCommand = new RelayCommand<DragCompletedEventArgs>(DragCompleted)); } }
        public ICommand SyncFroSroCommand { get { return _BtnLockFroSroCmd ?? (_BtnLockFroSroCmd = new RelayCommand(BtnLockFroSroCmdExec)); } }

        private void FeedRatePlusCommandExec()
        {
            // A disabled button does nothing: no presenter write and no event.
            if (!BtnFrPlusEnabled)
                return;
            // Writes 1 to the presenter first, then refreshes the bound state so it is reread
            // after the write, and only then notifies listeners. The other button handlers follow
            // the same order.
            _controlPresenter.SetValue(PMID.BtnFRPlusID, 1d);
            RaisePropertyChanged("BtnFrPlusState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFRPlusID, 1d, "")));
        }

        private void FeedRateMinusCommandExec()
        {
            if (!BtnFrMinusEnabled)
                return;
            _controlPresenter.SetValue(PMID.BtnFRMinusID, 1d);
            RaisePropertyChanged("BtnFrMinusState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFRMinusID, 1d, "")));
        }

        private void FeedRateMinCommandExec()
        {
            if (!BtnFrMinEnabled)
                return;
            _controlPresenter.SetValue(PMID.BtnFRMinID, 1d);
            RaisePropertyChanged("BtnFrMinState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFRMinID, 1d, "")));
        }

        private void FeedRateNormalCommandExec()
        {
            if (!BtnFrNormalEnabled)
                return;
            _controlPresenter.SetValue(PMID.BtnFRNormalID, 1d);
            RaisePropertyChanged("BtnFrNormalState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFRNormalID, 1d, "")));
        }

        private void FeedRateMaxCommandExec()
        {
            if (!BtnFrMaxEnabled)
                return;
            _controlPresenter.SetValue(PMID.BtnFRMaxID, 1d);
            RaisePropertyChanged("BtnFrMaxState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnFRMaxID, 1d, "")));
        }

        /// <summary>
        /// Unlike the other buttons, this one is exposed through SyncFroSroCommand,
        /// BtnSyncFroSroState and BtnSyncFroSroEnabled.
        /// </summary>
        private void BtnLockFroSroCmdExec()
        {
            if (!BtnSyncFroSroEnabled)
                return;
            _controlPresenter.SetValue(PMID.BtnLockFroSroId, 1d);
            RaisePropertyChanged("BtnSyncFroSroState");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnLockFroSroId, 1d, "")));
        }

        /// <summary>
        /// Detaching the handler stops incoming FRCurPercentID updates from raising FrCurPercent
        /// mid-drag, which would snap the thumb to the presenter's value under the user's pointer.
        /// </summary>
        private void DragStarted(DragStartedEventArgs e)
        {
            _ui.ControlInput = true;
            // Removing a handler that is not attached is harmless, so a repeated start is
            // tolerated.
            MainCore.Instance.ControlsUpdated -= ControlsUpdatedEventHandler;
        }

        private void DragCompleted(DragCompletedEventArgs e)
        {
            _ui.ControlInput = false;
            // Each completion adds one subscription, so a completion without a matching start
            // would make every update run OnControlsUpdated twice.
            MainCore.Instance.ControlsUpdated += ControlsUpdatedEventHandler;
            // Only FeedIsOverriden is refreshed here; other updates that arrived during the drag
            // are not replayed.
            RaisePropertyChanged("FeedIsOverriden");
        }

        /// <summary>
        /// Returns the stored map if one exists. Otherwise it builds a new dictionary on every call
        /// and does not store it, leaving that to the caller.
        /// </summary>
        private Dictionary<CompositeID, ICommand> getCmdBindings()
        {
            return (_CommandBindings)
                ?? (new Dictionary<CompositeID, ICommand>
                       {
                           {PMID.BtnFRPlusID, FeedRatePlusCommand},
                           {PMID.BtnFRMinusID, FeedRateMinusCommand},
                           {PMID.BtnFRMinID, FeedRateMinCommand},
                           {PMID.BtnFRNormalID, FeedRateNormalCommand},
                           {PMID.BtnFRMaxID, FeedRateMaxCommand},
                           {PMID.BtnLockFroSroId, SyncFroSroCommand}
                       });
        }

        /// <summary>
        /// Returns the stored map if present, otherwise a new dictionary built on each call.
        /// FRCurPercentID lists FeedIsOverriden as well because that property is computed from the
        /// current percentage.
        /// </summary>
        private Dictionary<CompositeID, string[]> GetControlsPropertyAffiliation()
        {
            return (_controlUpdatedPropNames)
                ?? (new Dictionary<CompositeID, string[]>
                        {
                            {PMID.FRCurPercentID, new[] {"FrCurPercent", "FeedIsOverriden"}},
                            {PMID.FRCurMinuteID, new[] {"FrCurMinute"}},
                            {PMID.FRCurRevID, new[] {"FrCurRev"}},
                            {PMID.FRMinID, new[] {"FrMin"}},
                            {PMID.FRNormalID, new[] {"FrNormal"}},
                            {PMID.FRMaxID, new[] {"FrMax"}},
                            {PMID.BtnFRPlusID, new[] {"BtnFrPlusState", "BtnFrPlusEnabled"}},
                            {PMID.BtnFRMinusID, new[] {"BtnFrMinusState", "BtnFrMinusEnabled"}},
                            {PMID.BtnFRMinID, new[] {"BtnFrMinState", "BtnFrMinEnabled"}},
                            {PMID.BtnFRNormalID, new[] {"BtnFrNormalState", "BtnFrNormalEnabled"}},
                            {PMID.BtnFRMaxID, new[] {"BtnFrMaxState", "BtnFrMaxEnabled"}},
                            {PMID.BtnLockFroSroId, new[] {"BtnSyncFroSroEnabled", "BtnSyncFroSroState"}},
                            {PMID.FeedRateFromGcodeId, new[] {"FeedRateFromGcode"}}
                        });
        }
   }
}
