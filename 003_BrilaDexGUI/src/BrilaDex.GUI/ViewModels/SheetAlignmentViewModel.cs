/*
 * Links the sheet alignment buttons, the help toggle and the XY rotation value to a shared
 * PmControls state and to listeners of control actions. Getters read enabled, active and numeric
 * values straight from controlState by PMID key. Commands and the rotation setter write into that
 * state and then raise ControlActionDone, so each change travels outward. Changes coming back in
 * arrive as a set of control IDs, which OnContolsUpdated maps to View-suffixed property names to
 * refresh. The two Init methods build their lookup tables once and throw if the field is already
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views.ChildWindows;
using System.Windows;
using System.Windows.Interactivity;


namespace BrilaDex.GUI.ViewModels
{
    public partial class SheetAlignmentViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Raised after a command or the rotation setter has written to controlState, carrying the
        /// control ID, the written value, an empty string and no modifiers.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// Handler exposed to the publisher of control updates; its signature matches
        /// OnContolsUpdated, which refreshes bindings for IDs in the received set.
        /// </summary>
        readonly EventHandler<EventArgs<HashSet<CompositeID>>> controlsUpdatedEventHandler;
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get { return controlsUpdatedEventHandler; }
        }

        /// <summary>
        /// Shared control state; every Enabled, State and rotation getter reads it, so bindings
        /// show whatever it currently holds rather than values cached here.
        /// </summary>
        private readonly PmControls controlState;
        /// <summary>
        /// Maps each control ID to the property names to notify when that control is reported as
        /// updated; built by InitControlsAffectedViewModelPropertiesMap.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> affectedPropertiesForControls;
        /// <summary>
        /// Holds the same command instances the command properties return, keyed by control ID.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> commonButtonsMap;
        private ICommand firstAlignmentPositionCommand;
        private ICommand secondAlignmentPositionCommand;
        private ICommand clearAlignmentCommand;
        private ICommand showAlignmentHelpCommand;

        /// <summary>
        /// Non-null once ShowAlignmentHelp has created a window; while it is set, further calls
        /// return at once.
        /// </summary>
        private SheetAlignmentHelpWindow helpWindow;
        private bool btnAlignmentHelpEnabled;
        private bool btnAlignmentHelpState;

        public bool BtnAlignmentHelpEnabled
        {
            get { return btnAlignmentHelpEnabled; }
            set
            {
                if (btnAlignmentHelpEnabled != value)
                {
                    btnAlignmentHelpEnabled = value;

                    // Notifies under the View-suffixed name rather than this property's own name,
                    // so bindings to that name refresh.
                    RaisePropertyChanged("BtnAlignmentHelpEnabledView");
                }
            }
        }

        public bool BtnAlignmentHelpState
        {
            get { return btnAlignmentHelpState; }
            set
            {
                if (btnAlignmentHelpState != value)
                {
                    btnAlignmentHelpState = value;

                    RaisePropertyChanged("BtnAlignmentHelpStateView");

                    // After a real change the main window takes focus back; with no main window
                    // the setter stops after notifying.
                    var element = Application.Current.MainWindow;
                    if (element == null)
                    {
                        return;
                    }
                    element.Focus();
                }
            }
        }

        public bool BtnFirstAlignmentPositionEnabled
        {
            get { return controlState.IsEnabled(PMID.BtnFirstAlignmentPositionId); }
        }

        public bool BtnFirstAlignmentPositionState
        {
            get { return controlState.IsActive(PMID.BtnFirstAlignmentPositionId); }
            set
            {
                // The assigned value is ignored: the active state stays whatever controlState
                // holds, and a set only returns keyboard focus to the main window.
                var element = Application.Current.MainWindow;
                if (element == null)
                {
                    return;
                }
                element.Focus();
            }
        }

        public bool BtnSecondAlignmentPositionEnabled
        {
            get { return controlState.IsEnabled(PMID.BtnSecondAlignmentPositionId); }
        }

        public bool BtnSecondAlignmentPositionState
        {
            get { return controlState.IsActive(PMID.BtnSecondAlignmentPositionId); }
            set
            {
                // As with the first position, the value is discarded and only focus moves to the
                // main window.
                var element = Application.Current.MainWindow;
                if (element == null)
                {
                    return;
                }
                element.Focus();
            }
        }

        public bool BtnClearAlignmentEnabled
        {
            get { return controlState.IsEnabled(PMID.BtnClearAlignmentId); }
        }

        public bool BtnClearAlignmentState
        {
            get { return controlState.IsActive(PMID.BtnClearAlignmentId); }
            set
            {
                // The value is discarded here too; only focus moves.
                var element = Application.Current.MainWindow;
                if (element == null)
                {
                    return;
                }
                element.Focus();
            }
        }

        public double AxisXandYRotation
        {
            get { return controlState.GetValue(PMID.AxisXandYRotationId); }
            set
            {
                // Differences below SharedConstants.DoubleValueDifference count as equal, so
                // setting 10.0 over a stored 10.0 stores nothing and raises no ControlActionDone.
                if (Math.Abs(controlState.GetValue(PMID.AxisXandYRotationId) - value) < SharedConstants.DoubleValueDifference)
                {
                    return;
                }

                // State is written before the event, so listeners that read controlState see the
                // new angle.
                controlState.SetValue(PMID.AxisXandYRotationId, value);

                ControlActionDone.Raise(this,
                    new EventArgs<ControlAction>(new ControlAction(PMID.AxisXandYRotationId,
                        value, "", CMDModifiers.None)));
            }
        }

        private Dictionary<CompositeID, string[]> InitControlsAffectedViewModelPropertiesMap()
        {
            // Throws InvalidOperationException when the field is already populated, so this must
            // run only while the readonly field is still null.
            if (this.affectedPropertiesForControls != null)
            {
                throw new InvalidOperationException(string.Format(PmConstants.CAN_NOT_ALTER_1, PmConstants.HAS_BEEN_ALREADY_INITIALIZED_VM));
            }

            var affectedPropertiesForControls = new Dictionary<CompositeID, string[]>();

            affectedPropertiesForControls.Add(PMID.BtnFirstAlignmentPositionId,
                new[] { "BtnFirstAlignmentPositionStateView", "BtnFirstAlignmentPositionEnabledView" });
            affectedPropertiesForControls.Add(PMID.BtnSecondAlignmentPositionId,
                new[] { "BtnSecondAlignmentPositionStateView", "BtnSecondAlignmentPositionEnabledView" });
            affectedPropertiesForControls.Add(PMID.BtnClearAlignmentId,
                new[] { "BtnClearAlignmentStateView", "BtnClearAlignmentEnabledView" });

            // Rotation is a single value, so only one property name is refreshed for it.
            affectedPropertiesForControls.Add(PMID.AxisXandYRotationId,
                new[] { "AxisXandYRotationView" });

            return affectedPropertiesForControls;

        }

        private Dictionary<CompositeID, ICommand> InitCommonButtonsMap()
        {
            if (this.commonButtonsMap != null)
            {
                throw new InvalidOperationException(string.Format(PmConstants.CAN_NOT_ALTER_1, PmConstants.HAS_BEEN_ALREADY_INITIALIZED_VM));
            }

            // Reading the command properties here creates the lazily built RelayCommands, so the
            // map and the properties share the same instances afterwards.
            var commonButtonsMap = new Dictionary<CompositeID, ICommand>()
            {
                {PMID.BtnFirstAlignmentPositionId, FirstAlignmentPositionCommand},
                {PMID.BtnSecondAlignmentPositionId, SecondAlignmentPositionCommand},
                {PMID.BtnClearAlignmentId, ClearAlignmentCommand}
            };

            return commonButtonsMap;
        }

        private void OnContolsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // Walks only the known control IDs; IDs in e.Data that are not in the map are ignored.
            // A set holding BtnClearAlignmentId raises BtnClearAlignmentStateView, then
            // BtnClearAlignmentEnabledView.
            foreach (var controlId in affectedPropertiesForControls.Keys)
            {
                if (e.Data.Contains(controlId))
                {
                    foreach (var viewModelProperty in affectedPropertiesForControls[controlId])
                    {
                        RaisePropertyChanged(viewModelProperty);
                    }
                }
            }
        }
        public ICommand FirstAlignmentPositionCommand
        {
            get
            {
                // Created on first access and then reused, so bindings and commonButtonsMap see
                // one instance.
                return firstAlignmentPositionCommand ??
                       (firstAlignmentPositionCommand = new RelayCommand(() => FirstAlignmentPosition()));
            }
        }

        public ICommand SecondAlignmentPositionCommand
        {
            get
            {
                return secondAlignmentPositionCommand ??
                       (secondAlignmentPositionCommand = new RelayCommand(() => SecondAlignmentPosition()));
            }
        }

        public ICommand ClearAlignmentCommand
        {
            get
            {
                return clearAlignmentCommand ??
                       (clearAlignmentCommand = new RelayCommand(() => ClearAlignment()));
            }
        }

        public ICommand ShowAlignmentHelpCommand
        {
            get
            {
                // The command parameter is taken as the element that invoked it; ShowAlignmentHelp
                // uses it to find the owner window and as the dead zone.
                return showAlignmentHelpCommand ??
                       (showAlignmentHelpCommand = new RelayCommand<FrameworkElement>(e => ShowAlignmentHelp(e)));
            }
        }

        private void FirstAlignmentPosition()
        {
            // The RelayCommand has no CanExecute, so the enabled check happens here; a press while
            // disabled does nothing.
            if (!BtnFirstAlignmentPositionEnabled)
            {
                return;
            }
            // Writes 1 into controlState before notifying, so the EnabledView refresh and event
            // listeners read the updated state.
            controlState.SetValue(PMID.BtnFirstAlignmentPositionId, 1);
            RaisePropertyChanged("BtnFirstAlignmentPositionEnabledView");
            ControlActionDone.Raise(this,
                new EventArgs<ControlAction>(new ControlAction(PMID.BtnFirstAlignmentPositionId,
                    1, "", CMDModifiers.None)));
        }

        private void SecondAlignmentPosition()
        {
            if (!BtnSecondAlignmentPositionEnabled)
            {
                return;
            }
            // Same sequence as the first position: guard, write 1, refresh EnabledView, then raise
            // the action.
            controlState.SetValue(PMID.BtnSecondAlignmentPositionId, 1);
            RaisePropertyChanged("BtnSecondAlignmentPositionEnabledView");
            ControlActionDone.Raise(this,
                new EventArgs<ControlAction>(new ControlAction(PMID.BtnSecondAlignmentPositionId,
                    1, "", CMDModifiers.None)));
        }

        private void ClearAlignment()
        {
            // Same guard-write-notify-raise order as the position commands, expressed as a
            // positive check.
            if (BtnClearAlignmentEnabled)
            {
                controlState.SetValue(PMID.BtnClearAlignmentId, 1);
                RaisePropertyChanged("BtnClearAlignmentEnabledView");
                ControlActionDone.Raise(this,
                    new EventArgs<ControlAction>(new ControlAction(PMID.BtnClearAlignmentId,
                        1, "", CMDModifiers.None)));
            }
        }

        private void ShowAlignmentHelp(FrameworkElement sender)
        {
            // A second invocation while helpWindow is held returns without creating another
            // window.
            if (helpWindow != null)
            {
                return;
            }

            // Checked after the existing-window return, so a null parameter throws only when no
            // help window exists yet.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            // The window hosting sender becomes the help window's constructor argument, the
            // reposition target and the reference window for outside clicks.
            var parentWindow = Window.GetWindow(sender);

            helpWindow = new SheetAlignmentHelpWindow(parentWindow);

            // Behaviors are looked up among those attached to the help window; if no reposition
            // behavior is attached, this step is skipped without error.
            var windowMovementBehavior = Interaction.GetBehaviors(helpWindow).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();

            if (windowMovementBehavior != null)
            {
                windowMovementBehavior.TargetElement = parentWindow;
            }

            var closeBehavior = Interaction.GetBehaviors(helpWindow).OfType<CloseWindowWhenClickOutsideRenderingBehavior>().FirstOrDefault();

            // Without a close behavior the method ends here, and only the outside-click setup
            // below is skipped.
            if (closeBehavior == null)
            {
                return;
            }

            closeBehavior.OutsideWindow = parentWindow;
            // The invoking element is set as the close behavior's DeadZone, and parentWindow as
            // its OutsideWindow.
            closeBehavior.DeadZone = sender;
        }
    }
}
