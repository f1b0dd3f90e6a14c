/*
 * Exposes a rapid-rate control panel to WPF bindings, reading every displayed value and button
 * flag live from the shared pmControls store instead of keeping copies. User actions go out
 * through the ControlActionDone event as ControlAction records, and the four button commands first
 * mark the button in pmControls. Control updates come back in as sets of CompositeID values, which
 * controlsMapping turns into property-change notifications. While a slider thumb is dragged, the
 * view model leaves MainCore's ControlsUpdated event and rejoins it when the drag ends.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Abstract;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.ViewModels
{
    public partial class RapidRateControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Carries each ControlAction the user triggers here: the four button presses with value 1,
        /// and new percent values from the RapidRateCurrentPercent setter.
        /// </summary>
        public event EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>> ControlActionDone;

        public EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler => controlsUpdatedEventHandler;

        private readonly EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> controlsUpdatedEventHandler;
        /// <summary>
        /// Source of every value, active flag and enabled flag that the getters below return; none
        /// of them caches a result.
        /// </summary>
        private readonly PmControls pmControls;
        /// <summary>
        /// Its ControlInput flag is true only between DragStarted and DragCompleted.
        /// </summary>
        private readonly ClientVisualState _clientVisualState;
        /// <summary>
        /// Raises PropertyChanged for the properties tied to each changed ID. For example, a set of
        /// {RRCurPercentID, BtnRRPlusID} raises RapidRateCurrentPercent, RapidIsOverriden,
        /// BtnRapidRatePlusState and BtnRapidRatePlusEnabled. IDs that are not keys of
        /// controlsMapping are ignored.
        /// </summary>
        private void ControlsUpdatedEventSub(object sender, BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>> e)
        {
            foreach(CompositeID controlKey in controlsMapping.Keys)
            {
                if (e.Data.Contains(controlKey))
                {
                    for (int i = 0; i < controlsMapping[controlKey].Length; i++)
                    {
                        RaisePropertyChanged(controlsMapping[controlKey][i]);
                    }
                }
            }
        }

        #region Commands
        ICommand _RapidRatePlusCommand;

        /// <summary>
        /// Created once and reused. Pressing does nothing unless pmControls reports the button
        /// enabled. Otherwise it sets the button to 1 in pmControls and refreshes its state
        /// binding, then publishes the press. Minus, Min and Max below follow the same steps with
        /// their own IDs.
        /// </summary>
        public ICommand RapidRatePlusCommand
        {
            get
            {
                return _RapidRatePlusCommand ?? (_RapidRatePlusCommand = new RelayCommand(() =>
                {
                    if (BtnRapidRatePlusEnabled)
                    {
                        pmControls.SetValue(PMID.BtnRRPlusID, 1);
                        RaisePropertyChanged(nameof(BtnRapidRatePlusState));
                        ControlActionDone.Raise(this, new BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnRRPlusID, 1, "", CMDModifiers.None)));
                    }
                }));
            }
        }

        ICommand _RapidRateMinusCommand;

        public ICommand RapidRateMinusCommand
        {
            get
            {
                return _RapidRateMinusCommand ?? (_RapidRateMinusCommand = new RelayCommand(() =>
                {
                    if (BtnRapidRateMinusEnabled)
                    {
                        pmControls.SetValue(PMID.BtnRRMinusID, 1);
                        RaisePropertyChanged(nameof(BtnRapidRateMinusState));
                        ControlActionDone.Raise(this, new BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnRRMinusID, 1, "", CMDModifiers.None)));
                    }
                }));
            }
        }

        ICommand _RapidRateMinCommand;

        public ICommand RapidRateMinCommand
        {
            get
            {
                return _RapidRateMinCommand ?? (_RapidRateMinCommand = new RelayCommand(() =>
                {
                    if (BtnRapidRateMinEnabled)
                    {
                        pmControls.SetValue(PMID.BtnRRMinID, 1);
                        RaisePropertyChanged(nameof(BtnRapidRateMinState));
                        ControlActionDone.Raise(this, new BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnRRMinID, 1, "", CMDModifiers.None)));
                    }
                }));
            }
        }

        ICommand _RapidRateMaxCommand;

        public ICommand RapidRateMaxCommand
        {
            get
            {
                return _RapidRateMaxCommand ?? (_RapidRateMaxCommand = new RelayCommand(() =>
                {
                    if (BtnRapidRateMaxEnabled)
                    {
                        pmControls.SetValue(PMID.BtnRRMaxID, 1);
                        RaisePropertyChanged(nameof(BtnRapidRateMaxState));
                        ControlActionDone.Raise(this, new BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.BtnRRMaxID, 1, "", CMDModifiers.None)));
                    }
                }));
            }
        }

        ICommand _DragStartedCommand;

        public ICommand DragStartedCommand
        {
            // Bound to the slider thumb's drag events, which reach the view model as typed event
            // args.
            get { return _DragStartedCommand ?? (_DragStartedCommand = new RelayCommand<DragStartedEventArgs>(DragStarted)); }
        }

        ICommand _DragCompletedCommand;

        public ICommand DragCompletedCommand
        {
            get { return _DragCompletedCommand ?? (_DragCompletedCommand = new RelayCommand<DragCompletedEventArgs>(DragCompleted)); }
        }
        #endregion // Commands

        /// <summary>
        /// True when the current percent and the normal value differ by more than the shared
        /// tolerance, so a current of 100 against a normal of 100 gives false. Plain double
        /// equality would not be reliable here.
        /// </summary>
        public bool RapidIsOverriden => Math.Abs(RapidRateCurrentPercent - RapidRateNormalValue) > SharedConstants.DoubleValueDifference;

        public double RapidRateCurrentPercent
        {
            get
            {
                return pmControls.GetValue(PMID.RRCurPercentID);
            }
            // Does not store the value. It only publishes it as an action and raises the change,
            // so the binding then reads whatever pmControls holds, which stays the old value until
            // the store is updated.
            set
            {
                ControlActionDone.Raise(this, new BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.RRCurPercentID, value, "", CMDModifiers.None)));
                RaisePropertyChanged(nameof(RapidRateCurrentPercent));
            }
        }

        public double RapidRateCurrentMinute
        {
            get
            {
                return pmControls.GetValue(PMID.RRCurMinuteID);
            }
        }

        public double RapidRateCurrentRev
        {
            get
            {
                return pmControls.GetValue(PMID.RRCurRevID);
            }
        }

        public double RapidRateMinValue
        {
            get
            {
                return pmControls.GetValue(PMID.RRMinID);
            }
        }

        public double RapidRateNormalValue
        {
            get
            {
                return pmControls.GetValue(PMID.RRNormalID);
            }
        }

        public double RapidRateMaxValue
        {
            get
            {
                return pmControls.GetValue(PMID.RRMaxID);
            }
        }

        public bool BtnRapidRatePlusState
        {
            get
            {
                return pmControls.IsActive(PMID.BtnRRPlusID);
            }
            // The incoming value is ignored. Setting this only makes bindings read the active flag
            // again from pmControls; the other three state setters work the same way.
            set
            {
                RaisePropertyChanged(nameof(BtnRapidRatePlusState));
            }
        }

        public bool BtnRapidRatePlusEnabled
        {
            get
            {
                return pmControls.IsEnabled(PMID.BtnRRPlusID);
            }
        }

        public bool BtnRapidRateMinusState
        {
            get
            {
                return pmControls.IsActive(PMID.BtnRRMinusID);
            }
            set
            {
                RaisePropertyChanged(nameof(BtnRapidRateMinusState));
            }
        }

        public bool BtnRapidRateMinusEnabled
        {
            get
            {
                return pmControls.IsEnabled(PMID.BtnRRMinusID);
            }
        }

        public bool BtnRapidRateMinState
        {
            get
            {
                return pmControls.IsActive(PMID.BtnRRMinID);
            }
            set
            {
                RaisePropertyChanged(nameof(BtnRapidRateMinState));
            }
        }

        public bool BtnRapidRateMinEnabled
        {
            get
            {
                return pmControls.IsEnabled(PMID.BtnRRMinID);
            }
        }

        public bool BtnRapidRateMaxState
        {
            get
            {
                return pmControls.IsActive(PMID.BtnRRMaxID);
            }
            set
            {
                RaisePropertyChanged(nameof(BtnRapidRateMaxState));
            }
        }

        public bool BtnRapidRateMaxEnabled
        {
            get
            {
                return pmControls.IsEnabled(PMID.BtnRRMaxID);
            }
        }

        /// <summary>
        /// Unsubscribing stops ControlsUpdated notifications from reaching this view model during
        /// the drag. Without this, incoming updates would re-raise RapidRateCurrentPercent and
        /// could pull the thumb back to the stored value mid-drag.
        /// </summary>
        private void DragStarted(DragStartedEventArgs e)
        {
            _clientVisualState.ControlInput = true;
            MainCore.Instance.ControlsUpdated -= ControlsUpdatedEventHandler;
        }

        /// <summary>
        /// Rejoins ControlsUpdated and refreshes RapidIsOverriden, because the percent may have
        /// changed while updates were ignored. Start and complete must come in pairs: a second
        /// subscription without an unsubscription adds the handler twice, so each update would
        /// raise its notifications twice.
        /// </summary>
        private void DragCompleted(DragCompletedEventArgs e)
        {
            _clientVisualState.ControlInput = false;
            MainCore.Instance.ControlsUpdated += ControlsUpdatedEventHandler;
            RaisePropertyChanged(nameof(RapidIsOverriden));
        }

        #region Mappings

        /// <summary>
        /// Built on first access from the command properties, which creates those commands at that
        /// time if they do not exist yet.
        /// </summary>
        Dictionary<CompositeID, ICommand> _controlActions;

        /// <summary>
        /// Maps each of the four button IDs to the command that handles its press.
        /// </summary>
        private Dictionary<CompositeID, ICommand> controlActions
        {
            get
            {
                if (_controlActions == null)
                {
                    _controlActions = new Dictionary<CompositeID, ICommand>
                    {
                     {PMID.BtnRRPlusID, RapidRatePlusCommand},
                     {PMID.BtnRRMinusID, RapidRateMinusCommand},
                     {PMID.BtnRRMinID, RapidRateMinCommand},
                     {PMID.BtnRRMaxID, RapidRateMaxCommand},
                    };
                }
                return _controlActions;
            }
        }

        /// <summary>
        /// Built on first access and then reused, so ControlsUpdatedEventSub always walks the same
        /// entries.
        /// </summary>
        Dictionary<CompositeID, string[]> _controlsMapping;

        private Dictionary<CompositeID, string[]> controlsMapping
        {
            get
            {
                if (_controlsMapping == null)
                {
                    _controlsMapping = new Dictionary<CompositeID, string[]>();
                    // Current percent also refreshes RapidIsOverriden, because that flag is
                    // computed from it.
                    _controlsMapping.Add(PMID.RRCurPercentID, new string[] { nameof(RapidRateCurrentPercent), nameof(RapidIsOverriden) });
                    _controlsMapping.Add(PMID.RRCurMinuteID, new string[] { nameof(RapidRateCurrentMinute) });
                    _controlsMapping.Add(PMID.RRCurRevID, new string[] { nameof(RapidRateCurrentRev) });
                    _controlsMapping.Add(PMID.RRMinID, new string[] { nameof(RapidRateMinValue) });
                    _controlsMapping.Add(PMID.RRNormalID, new string[] { nameof(RapidRateNormalValue) });
                    _controlsMapping.Add(PMID.RRMaxID, new string[] { nameof(RapidRateMaxValue) });

                    // Each button ID refreshes both its active and enabled bindings, because one
                    // update may change either. Dictionary.Add throws on a repeated key, so each
                    // ID may be listed only once.
                    _controlsMapping.Add(PMID.BtnRRPlusID, new string[] { nameof(BtnRapidRatePlusState), nameof(BtnRapidRatePlusEnabled) });
                    _controlsMapping.Add(PMID.BtnRRMinusID, new string[] { nameof(BtnRapidRateMinusState), nameof(BtnRapidRateMinusEnabled) });
                    _controlsMapping.Add(PMID.BtnRRMinID, new string[] { nameof(BtnRapidRateMinState), nameof(BtnRapidRateMinEnabled) });
                    _controlsMapping.Add(PMID.BtnRRMaxID, new string[] { nameof(BtnRapidRateMaxState), nameof(BtnRapidRateMaxEnabled) });
                }
                return _controlsMapping;
            }
        }

        #endregion
    }
}
