/*
 * View model for a machine program's start, stop and enable buttons, whose bound properties read
 * their active and enabled state from _pmControls. The stop and enable commands raise
 * ControlActionDone straight away. The start command instead runs StartMachineTask, which may show
 * up to three OK/Cancel confirmation windows before it raises the start action. Control-update
 * notifications refresh the bound properties through the binding dictionary. They also run the
 * literal-ID commands, which close a pending confirmation window once the matching control reaches
 * the required value. The in-progress flag, the lock object and both cancellation sources are
 * static, so every instance shares them.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Constants;


namespace BrilaDex.GUI.ViewModels
{
	public partial class ProgramControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		#region Events
		
		/// <summary>
		/// Raised with a ControlAction that carries a button ID and the value 1 when stop or enable
		/// is requested, or when start has passed its confirmations.
		/// </summary>
		public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

		#endregion


		#region Fields

		/// <summary>
		/// Handed out through ControlsUpdatedEventHandler so a publisher of control-update
		/// notifications can subscribe this view model.
		/// </summary>
		private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;
		private readonly PreviewControlViewModel _previewControlViewModel;
		/// <summary>
		/// Maps a control ID to the property names that must be re-raised when that control is
		/// reported as updated; built by BindingDictionary.
		/// </summary>
		private readonly Dictionary<CompositeID, string[]> _ctrlStateBindingDictionary;
		private readonly Dictionary<CompositeID, ICommand> _commandDictionary;
		/// <summary>
		/// Maps control IDs to commands that react to changes in those controls;
		/// controls_ControlsUpdatedEvent executes them with the ID as parameter.
		/// </summary>
		private readonly Dictionary<CompositeID, ICommand> _commandDictionaryFLiteralID;
		private readonly ResourceDictionary _resourceDictionary;
		private readonly PmControls _pmControls;

		/// <summary>
		/// Static, so the start-sequence state is shared by all instances: the flag drops new start
		/// requests while a sequence runs, cancelling _okCTS confirms the open window and
		/// cancelling _cancelCTS closes it.
		/// </summary>
		private static readonly object _stackLockObject = new object();
		private static bool _isCurrentOperationInProgress;
		private static CancellationTokenSource _okCTS;
		private static CancellationTokenSource _cancelCTS;

		/// <summary>
		/// Names the confirmation the start sequence is waiting on, so each change command closes
		/// only the window that matches its control.
		/// </summary>
		private ProgramController _currentController;

		private ICommand _cancelPendingConfirmationCommand;
		private ICommand _frPercentChangedCommand;
		private ICommand _rrPercentChangedCommand;
		private ICommand _softLimitsChangedCommand;
		private ICommand _machineStartCommand;
		private ICommand _machineStartConfirmationCommand;
		private ICommand _machineStopCommand;
		private ICommand _machineEnableCommand;

		#endregion


		#region Event Handler

		public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
		{
			get
			{
				return _controlsUpdatedEventHandler;
			}
		}

		#endregion


		#region Properties

		/// <summary>
		/// Every setter in this region ignores the assigned value and only raises PropertyChanged,
		/// so assigning anything just makes bindings re-read the getters from _pmControls.
		/// </summary>
		public bool BtnMachineStartState
        {
            get
            { 
				return _pmControls.IsActive(PMID.BtnMachineStartID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineStartState"); 
	        }
		}

		public bool BtnMachineStartEnabled
        {
            get
            { 
				return _pmControls.IsEnabled(PMID.BtnMachineStartID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineStartEnabled"); 
	        }
		}
		
		public bool BtnMachineStopState
        {
            get
            { 
				return _pmControls.IsActive(PMID.BtnMachineStopID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineStopState"); 
	        }
		}

		public bool BtnMachineStopEnabled
        {
            get
            { 
				return _pmControls.IsEnabled(PMID.BtnMachineStopID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineStopEnabled"); 
	        }
		}

		public bool BtnMachineEnableState
        {
            get
            { 
				return _pmControls.IsActive(PMID.BtnMachineEnableID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineEnableState"); 
	        }
		}

		public bool BtnMachineEnableEnabled
        {
            get
            { 
				return _pmControls.IsEnabled(PMID.BtnMachineEnableID); 
			}

			set
			{
				RaisePropertyChanged("BtnMachineEnableEnabled"); 
	        }
		}

		#endregion

		#region Commands

		//Command to close the pending message window when the machine stop or enable state changes
        private ICommand CancelPendingConfirmationCommand
        {
            get
            {
                // Closes the pending window on any stop or enable change, whichever confirmation
                // is showing; the field is copied to a local so that a concurrent reset to null
                // between the check and Cancel cannot throw.
                return _cancelPendingConfirmationCommand ?? (_cancelPendingConfirmationCommand = new RelayCommand(() =>
                {
					CancellationTokenSource cancelCTS = _cancelCTS;
					if (cancelCTS != null)
					{
						cancelCTS.Cancel();
					}
				}));
            }
        }

		//Command to close the pending message window once the FR percentage is set
        private ICommand FRPercentChangedCommand
        {
            get
            {
                return _frPercentChangedCommand ?? (_frPercentChangedCommand = new RelayCommand(() =>
                {
					// Closes the window only while the FR confirmation is showing and the value
					// has become positive; e.g. after the zero-FR prompt, a change to 50 closes
					// it, while a change that stays at 0 leaves it open.
					if (_currentController == ProgramController.FRPercent && _pmControls.GetValue(PMID.FRCurPercentID) > 0d)
					{
						CancellationTokenSource cancelCTS = _cancelCTS;
						if (cancelCTS != null)
						{
							cancelCTS.Cancel();
						}
					}
				}));
            }
        }

		//Command to close the pending message window once the RR percentage is set
        private ICommand RRPercentChangedCommand
        {
            get
            {
                return _rrPercentChangedCommand ?? (_rrPercentChangedCommand = new RelayCommand(() =>
                {
					if (_currentController == ProgramController.RRPercent && _pmControls.GetValue(PMID.RRCurPercentID) > 0d)
					{
						CancellationTokenSource cancelCTS = _cancelCTS;
						if (cancelCTS != null)
						{
							cancelCTS.Cancel();
						}
					}
				}));
            }
        }

		//Command to close the pending message window once the soft limits are switched off
        private ICommand SoftLimitsChangedCommand
        {
            get
            {
                return _softLimitsChangedCommand ?? (_softLimitsChangedCommand = new RelayCommand(() =>
                {
					// The soft-limits confirmation closes once the soft-limits button is reported
					// inactive.
					if (_currentController == ProgramController.SoftLimits && !_pmControls.IsActive(PMID.BtnSoftLimitsID))
					{
						CancellationTokenSource cancelCTS = _cancelCTS;
						if (cancelCTS != null)
						{
							cancelCTS.Cancel();
						}
					}
				}));
            }
        }

		//Command to start the program
        public ICommand MachineStartCommand    
        {
            get 
		    { 
			    return _machineStartCommand ?? (_machineStartCommand = new RelayCommand(() => {

					// Requests made while the button is disabled, or while a start sequence is
					// running, are dropped rather than queued.
					if (!BtnMachineStartEnabled)
						return;

                    //Process only the new request
                    if (_isCurrentOperationInProgress)
                        return;

					//Locking down for multithreaded access
					lock (_stackLockObject)
					{
						_isCurrentOperationInProgress = true;
						// Stays Unknown until StartMachineTask sets the controller for the
						// confirmation it shows.
						_currentController = ProgramController.Unknown;

						UtilityMethods.StartNewTask(StartMachineTask, null);
					}

				}));
            }
        }

		//Command to handle start confirmation
        public ICommand MachineStartConfirmationCommand    
        {
            get 
		    { 
			    // Confirms whichever window the start sequence currently shows; CommandDictionary
			    // maps it to the generic action-confirmation ID.
			    return _machineStartConfirmationCommand ?? (_machineStartConfirmationCommand = new RelayCommand(() =>
				{
					//Confirm the pending message window
					CancellationTokenSource okCTS = _okCTS;
					if (okCTS != null)
					{
						okCTS.Cancel();
					}
				}));
            }
        }

		//Command to stop the program
        public ICommand MachineStopCommand    
        {
            get 
		    { 
			    // Stop needs no confirmation; when the button is enabled, the action is raised at
			    // once with value 1 and an empty string.
			    return _machineStopCommand ?? (_machineStopCommand = new RelayCommand(() => {
					
					//Raise the stop action
					if (BtnMachineStopEnabled)
						ControlActionDone.Raise(this
							, new EventArgs<ControlAction>(new ControlAction(PMID.BtnMachineStopID, 1d, string.Empty)));	
						
				}));
            }
        }

		//Command to enable machine
        public ICommand MachineEnableCommand    
        {
            get 
		    { 
			    return _machineEnableCommand ?? (_machineEnableCommand = new RelayCommand(() => {
					
					//Raise the enable action
					if (BtnMachineEnableEnabled)
					ControlActionDone.Raise(this
						, new EventArgs<ControlAction>(new ControlAction(PMID.BtnMachineEnableID, 1d, string.Empty)));	
						
				}));
            }
        }
		
		#endregion


		#region Dictionaries

		//Command dictionary to map commands to IDs
		private Dictionary<CompositeID, ICommand> CommandDictionary()
		{
			// Throws if the field is already assigned, so each dictionary is built at most once;
			// the message text comes from application resources.
			if (_commandDictionary != null)
				throw new InvalidOperationException(string.Format((string)Application.Current.Resources["AlreadyInitialized"], (string)Application.Current.Resources["CommandDictionaryName"]));

			return new Dictionary<CompositeID, ICommand>()
			{
				{ PMID.BtnMachineStartID, MachineStartCommand },
				{ PMID.BtnMachineStopID, MachineStopCommand },
				{ PMID.BtnMachineEnableID, MachineEnableCommand },
				{ PMID.BtnGenericActionConfirmationId, MachineStartConfirmationCommand }
			};
		}

		//To be used for controls state updation
		private Dictionary<CompositeID, ICommand> CommandDictionaryFLiteralID()
		{
			if (_commandDictionaryFLiteralID != null)
				throw new InvalidOperationException(string.Format((string)Application.Current.Resources["AlreadyInitialized"], (string)Application.Current.Resources["CommandDictionaryFLiteralIDName"]));

			// Enable and stop share one command, so a change in either closes any pending
			// confirmation.
			return new Dictionary<CompositeID, ICommand>()
			{
				{ PMID.BtnMachineEnableID, CancelPendingConfirmationCommand },
				{ PMID.BtnMachineStopID, CancelPendingConfirmationCommand },
				{ PMID.FRCurPercentID, FRPercentChangedCommand },
				{ PMID.RRCurPercentID, RRPercentChangedCommand },
				{ PMID.BtnSoftLimitsID, SoftLimitsChangedCommand }
			};
		}

		//Binding dictionary to associate properties to CompositeIDs of the controls (Per Instance)
		private Dictionary<CompositeID, string[]> BindingDictionary()
		{
			if (_ctrlStateBindingDictionary != null)
				throw new InvalidOperationException(string.Format((string)Application.Current.Resources["AlreadyInitialized"], typeof(Dictionary<CompositeID, string[]>).Name));


			Dictionary<CompositeID, string[]> dict = new Dictionary<CompositeID, string[]>();

			// Each ID lists its state property first and its enabled property second, and the
			// update handler raises them in that order.
			dict.Add(PMID.BtnMachineStartID, new[] { "BtnMachineStartState", "BtnMachineStartEnabled" });
			dict.Add(PMID.BtnMachineStopID, new[] { "BtnMachineStopState", "BtnMachineStopEnabled" });
			dict.Add(PMID.BtnMachineEnableID, new[] { "BtnMachineEnableState", "BtnMachineEnableEnabled" });
            
			return dict;
		}

		#endregion

		#region Event Handling

		//Handle controls updated event
		void controls_ControlsUpdatedEvent(object sender, EventArgs<HashSet<CompositeID>> e)
		{
			// For each bound ID present in the update set, PropertyChanged is raised for each of
			// its names, and then every literal-ID command whose ID is in the set is run. E.g.
			// {BtnMachineStopID, FRCurPercentID} refreshes both stop properties, then runs
			// CancelPendingConfirmationCommand and FRPercentChangedCommand. IDs that appear in
			// neither dictionary are ignored.
			foreach (CompositeID ID in _ctrlStateBindingDictionary.Keys)
			{
				if (e.Data.Contains(ID))
				{
					for (int i = 0; i < _ctrlStateBindingDictionary[ID].Length; i++)
					{
						RaisePropertyChanged(_ctrlStateBindingDictionary[ID][i]);
					}
				}
			}

			foreach (CompositeID ID in _commandDictionaryFLiteralID.Keys)
			{
				if (e.Data.Contains(ID))
				{
					_commandDictionaryFLiteralID[ID].Execute(ID);
				}
			}
		}

		#endregion

		#region OperatorActions

		#region Start Machine

		/// <summary>
		/// Checks run in order: soft limits exceeded, FR near zero, then RR near zero. Each check
		/// that applies creates a fresh pair of cancellation sources, sets _currentController and
		/// shows an OK/Cancel window. A false result ends the sequence without starting. E.g. FR 0,
		/// RR 30 and soft limits not exceeded gives one FR window, then start.
		/// </summary>
		private void StartMachineTask()
		{
			//Soft limits have to be switched off first
			if (_previewControlViewModel.AreSoftLimitsExceeded)
			{
				_okCTS = new CancellationTokenSource();
				_cancelCTS = new CancellationTokenSource();
				_currentController = ProgramController.SoftLimits;

				if (!HelperMethods.ShowMessageWindow(
						_resourceDictionary["MessageWindowTitle"] as string,
						_resourceDictionary["SoftLimitsActivationConfirmation"] as string,
						MessageButtons.OKCancel, MessageBoxImage.Warning, _okCTS.Token, _cancelCTS.Token))
				{
					// The aborting branches clear the sources and release the shared flag so a
					// later start request is accepted; _currentController keeps its value until
					// the next request resets it.
					_okCTS = null;
					_cancelCTS = null;
					_isCurrentOperationInProgress = false;
					return;
				}
			}

			//Start on with frame rotation = 0
			if (Math.Abs(_pmControls.GetValue(PMID.FRCurPercentID)) < SharedConstants.DoubleValueDifference)
			{
				_okCTS = new CancellationTokenSource();
				_cancelCTS = new CancellationTokenSource();
				_currentController = ProgramController.FRPercent;

				if (!HelperMethods.ShowMessageWindow(
						_resourceDictionary["MessageWindowTitle"] as string,
						_resourceDictionary["StartRingScanConfirmation"] as string,
						MessageButtons.OKCancel, MessageBoxImage.Warning, _okCTS.Token, _cancelCTS.Token))
				{
					_okCTS = null;
					_cancelCTS = null;
					_isCurrentOperationInProgress = false;
					return;
				}
			}

			//Start lease off
			if (Math.Abs(_pmControls.GetValue(PMID.RRCurPercentID)) < SharedConstants.DoubleValueDifference)
			{
				_okCTS = new CancellationTokenSource();
				_cancelCTS = new CancellationTokenSource();
				_currentController = ProgramController.RRPercent;

				if (!HelperMethods.ShowMessageWindow(
						_resourceDictionary["MessageWindowTitle"] as string,
						_resourceDictionary["StartLiveOffConfirmation"] as string,
						MessageButtons.OKCancel, MessageBoxImage.Warning, _okCTS.Token, _cancelCTS.Token))
				{
					_okCTS = null;
					_cancelCTS = null;
					_isCurrentOperationInProgress = false;
					return;
				}
			}

			//Issue the Start action
			ControlActionDone.Raise(this
				, new EventArgs<ControlAction>(new ControlAction(PMID.BtnMachineStartID, 1d, string.Empty)));

			// Clears the shared state after raising start, so the change commands stop acting on a
			// closed window and the next start request is accepted.
			_okCTS = null;
			_cancelCTS = null;

			_currentController = ProgramController.Unknown;
			_isCurrentOperationInProgress = false;
		}
		#endregion

		#endregion

		#region Nested Types

		/// <summary>
		/// Unknown means no confirmation window is open; each other value names the window the
		/// start sequence is currently showing.
		/// </summary>
		private enum ProgramController
		{
			Unknown = 0,
			SoftLimits = 1,
			FRPercent = 2,
			RRPercent = 3
		}

		#endregion

	}
}
