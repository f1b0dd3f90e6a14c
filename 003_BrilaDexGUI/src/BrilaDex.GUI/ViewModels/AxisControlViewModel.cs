/*
 * Exposes the axis-control panel's actions as bindable commands and keeps the view state those
 * commands share. Each command property creates a RelayCommand that wraps one handler method on
 * its first read and caches it in a matching private field, so every later read returns that same
 * object. The panel's other state sits in fields here: control data, the client's visual state,
 * keyboard shortcut maps and the sheet alignment window with its open flag. The flag raises a
 * property-change notification only when its value actually changes.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace BrilaDex.GUI.ViewModels
{
	public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// Control data and client visual state used by this part of the view model; both stay null
		/// until assigned, since no initializer is shown.
		/// </summary>
		private PmControls pmControls;
		private ClientVisualState clientState;
        private KeyboardManager keyBoard;
        /// <summary>
        /// Shortcut map keyed by composite control ID, where each ID can have several strings in
        /// its array value.
        /// </summary>
        private Dictionary<CompositeID, string[]> kbShortcutMapCtrl;
        /// <summary>
        /// Static, so one map from composite ID to composite ID is shared by every instance of the
        /// view model instead of each holding its own.
        /// </summary>
        private static Dictionary<CompositeID, CompositeID> BotToRefId;

        /// <summary>
        /// Reference to the sheet alignment window, kept separately from the boolean open flag
        /// below.
        /// </summary>
        private SheetAlignmentWindow sheetAlignmentWindow;

        /// <summary>
        /// Backing field for SheetAlignmentWindowOpen; change it only through the property, or
        /// bound views will not be notified.
        /// </summary>
        private bool sheetAlignmentWindowOpen;
        private bool multipleAxesControlsVisible;

        /// <summary>
        /// Backing fields for the lazily created commands: each stays null until its property is
        /// first read, then holds the cached RelayCommand for the rest of the object's lifetime.
        /// </summary>
        private ICommand zeroAxisXCommand;
        private ICommand zeroAxisYCommand;
        private ICommand zeroAxisZCommand;
        private ICommand zeroAxisACommand;
        private ICommand zeroAxisBCommand;
        private ICommand zeroAxisCCommand;
        private ICommand zeroAxisUCommand;
        private ICommand zeroAxisVCommand;
        private ICommand zeroAxisWCommand;
        private ICommand zeroAllAxisCommand;
        private ICommand homingAndZeroCommand;
        private ICommand homeXCommand;
        private ICommand homeYCommand;
        private ICommand homeZCommand;
        private ICommand homeACommand;
        private ICommand homeBCommand;
        private ICommand homeCCommand;
        private ICommand homeUCommand;
        private ICommand homeVCommand;
        private ICommand homeWCommand;
        private ICommand homingCommand;
        private ICommand toggleMachineCoordCommand;
        private ICommand toggleSoftLimitsCommand;
        private ICommand showSheetAlignmentWindowCommand;
        private ICommand goToSafeZCommand;
        private ICommand halfXCommand;
        private ICommand halfYCommand;
        private ICommand halfZCommand;
        private ICommand halfACommand;
        private ICommand halfBCommand;
        private ICommand halfCCommand;
        private ICommand halfUCommand;
        private ICommand halfVCommand;
        private ICommand halfWCommand;

		/// <summary>
		/// Published through IControlActionEventPublisher; it has no subscribers, and so is null,
		/// until outside code attaches a handler.
		/// </summary>
		public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// A delegate-typed property rather than an event, so outside code can read and invoke it
        /// but only this class can assign it through the private setter.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get;
            private set;
        }

        /// <summary>
        /// First read finds halfXCommand null, so the ?? right side builds a RelayCommand around
        /// HalfX, stores it in the field and returns it; the second read finds the stored instance
        /// and returns it unchanged. A binding that re-reads the property therefore always gets one
        /// command object. The same pattern applies to every command property below.
        /// </summary>
        public ICommand HalfXCommand
        {
            get
            {
                return this.halfXCommand ?? (this.halfXCommand = new RelayCommand(this.HalfX));
            }
        }

        public ICommand HalfYCommand
        {
            get
            {
                return this.halfYCommand ?? (this.halfYCommand = new RelayCommand(this.HalfY));
            }
        }

        public ICommand HalfZCommand
        {
            get
            {
                return this.halfZCommand ?? (this.halfZCommand = new RelayCommand(this.HalfZ));
            }
        }

        public ICommand HalfACommand
        {
            get
            {
                return this.halfACommand ?? (this.halfACommand = new RelayCommand(this.HalfA));
            }
        }

        public ICommand HalfBCommand
        {
            get
            {
                return this.halfBCommand ?? (this.halfBCommand = new RelayCommand(this.HalfB));
            }
        }

        public ICommand HalfCCommand
        {
            get
            {
                return this.halfCCommand ?? (this.halfCCommand = new RelayCommand(this.HalfC));
            }
        }

        public ICommand HalfUCommand
        {
            get
            {
                return this.halfUCommand ?? (this.halfUCommand = new RelayCommand(this.HalfU));
            }
        }

        public ICommand HalfVCommand
        {
            get
            {
                return this.halfVCommand ?? (this.halfVCommand = new RelayCommand(this.HalfV));
            }
        }

        public ICommand HalfWCommand
        {
            get
            {
                return this.halfWCommand ?? (this.halfWCommand = new RelayCommand(this.HalfW));
            }
        }

        /// <summary>
        /// Same lazy pattern; the command takes no parameter and calls GoToSafeZ.
        /// </summary>
        public ICommand GoToSafeZCommand
        {
            get
            {
                return this.goToSafeZCommand ?? (this.goToSafeZCommand = new RelayCommand(this.GoToSafeZ));
            }
        }

        /// <summary>
        /// Per-axis zero commands, one for each of the nine axes X, Y, Z, A, B, C, U, V and W, each
        /// wrapping its own handler method.
        /// </summary>
        public ICommand ZeroAxisXCommand
        {
            get
            {
                return this.zeroAxisXCommand ?? (this.zeroAxisXCommand = new RelayCommand(this.ZeroAxisX));
            }
        }

        public ICommand ZeroAxisYCommand
        {
            get
            {
                return this.zeroAxisYCommand ?? (this.zeroAxisYCommand = new RelayCommand(this.ZeroAxisY));
            }
        }

        public ICommand ZeroAxisZCommand
        {
            get
            {
                return this.zeroAxisZCommand ?? (this.zeroAxisZCommand = new RelayCommand(this.ZeroAxisZ));
            }
        }

        public ICommand ZeroAxisACommand
        {
            get
            {
                return this.zeroAxisACommand ?? (this.zeroAxisACommand = new RelayCommand(this.ZeroAxisA));
            }
        }

        public ICommand ZeroAxisBCommand
        {
            get
            {
                return this.zeroAxisBCommand ?? (this.zeroAxisBCommand = new RelayCommand(this.ZeroAxisB));
            }
        }

        public ICommand ZeroAxisCCommand
        {
            get
            {
                return this.zeroAxisCCommand ?? (this.zeroAxisCCommand = new RelayCommand(this.ZeroAxisC));
            }
        }

        public ICommand ZeroAxisUCommand
        {
            get
            {
                return this.zeroAxisUCommand ?? (this.zeroAxisUCommand = new RelayCommand(this.ZeroAxisU));
            }
        }

        public ICommand ZeroAxisVCommand
        {
            get
            {
                return this.zeroAxisVCommand ?? (this.zeroAxisVCommand = new RelayCommand(this.ZeroAxisV));
            }
        }

        public ICommand ZeroAxisWCommand
        {
            get
            {
                return this.zeroAxisWCommand ?? (this.zeroAxisWCommand = new RelayCommand(this.ZeroAxisW));
            }
        }

        /// <summary>
        /// Single command that wraps ZeroAllAxis instead of invoking the nine per-axis commands.
        /// </summary>
        public ICommand ZeroAllAxisCommand
        {
            get
            {
                return this.zeroAllAxisCommand ?? (this.zeroAllAxisCommand = new RelayCommand(this.ZeroAllAxis));
            }
        }

        /// <summary>
        /// Per-axis home commands follow the same nine-axis layout as the zero commands above.
        /// </summary>
        public ICommand HomeXCommand
        {
            get
            {
                return this.homeXCommand ?? (this.homeXCommand = new RelayCommand(this.HomeX));
            }
        }

        public ICommand HomeYCommand
        {
            get
            {
                return this.homeYCommand ?? (this.homeYCommand = new RelayCommand(this.HomeY));
            }
        }

        public ICommand HomeZCommand
        {
            get
            {
                return this.homeZCommand ?? (this.homeZCommand = new RelayCommand(this.HomeZ));
            }
        }

        public ICommand HomeACommand
        {
            get
            {
                return this.homeACommand ?? (this.homeACommand = new RelayCommand(this.HomeA));
            }
        }

        public ICommand HomeBCommand
        {
            get
            {
                return this.homeBCommand ?? (this.homeBCommand = new RelayCommand(this.HomeB));
            }
        }

        public ICommand HomeCCommand
        {
            get
            {
                return this.homeCCommand ?? (this.homeCCommand = new RelayCommand(this.HomeC));
            }
        }

        public ICommand HomeUCommand
        {
            get
            {
                return this.homeUCommand ?? (this.homeUCommand = new RelayCommand(this.HomeU));
            }
        }

        public ICommand HomeVCommand
        {
            get
            {
                return this.homeVCommand ?? (this.homeVCommand = new RelayCommand(this.HomeV));
            }
        }

        public ICommand HomeWCommand
        {
            get
            {
                return this.homeWCommand ?? (this.homeWCommand = new RelayCommand(this.HomeW));
            }
        }

        /// <summary>
        /// HomingAndZero and Homing get separate commands, each with its own cached field and
        /// handler.
        /// </summary>
        public ICommand HomingAndZeroCommand
        {
            get
            {
                return this.homingAndZeroCommand ?? (this.homingAndZeroCommand = new RelayCommand(this.HomingAndZero));
            }
        }

        public ICommand HomingCommand
        {
            get
            {
                return this.homingCommand ?? (this.homingCommand = new RelayCommand(this.Homing));
            }
        }

        /// <summary>
        /// Toggle commands carry no parameter, so whatever state they flip has to come from the
        /// view model's own fields.
        /// </summary>
        public ICommand ToggleMachineCoordCommand
        {
            get
            {
                return this.toggleMachineCoordCommand ?? (this.toggleMachineCoordCommand = new RelayCommand(this.ToggleMachineCoord));
            }
        }

        public ICommand ToggleSoftLimitsCommand
        {
            get
            {
                return this.toggleSoftLimitsCommand ?? (this.toggleSoftLimitsCommand = new RelayCommand(this.ToggleSoftLimits));
            }
        }

        /// <summary>
        /// The only command here built as RelayCommand&lt;FrameworkElement&gt;. The binding's
        /// CommandParameter is passed to ShowSheetAlignmentWindow typed as FrameworkElement, while
        /// every other command in this file takes no parameter.
        /// </summary>
        public ICommand ShowSheetAlignmentWindowCommand
        {
            get
            {
                return this.showSheetAlignmentWindowCommand ?? (this.showSheetAlignmentWindowCommand = new RelayCommand<FrameworkElement>(this.ShowSheetAlignmentWindow));
            }
        }

        /// <summary>
        /// Bindable open state of the sheet alignment window.
        /// </summary>
        public bool SheetAlignmentWindowOpen
        {
            get
            {
                return this.sheetAlignmentWindowOpen;
            }
            set
            {
                // The equality guard means that setting true twice in a row stores the value once
                // and raises PropertyChanged once, not twice.
                if (this.sheetAlignmentWindowOpen != value)
                {
                    this.sheetAlignmentWindowOpen = value;
                    // The string must match the property name exactly, or bound views will not
                    // refresh when the value changes.
                    base.RaisePropertyChanged("SheetAlignmentWindowOpen");
                }
            }
        }
    }
}
