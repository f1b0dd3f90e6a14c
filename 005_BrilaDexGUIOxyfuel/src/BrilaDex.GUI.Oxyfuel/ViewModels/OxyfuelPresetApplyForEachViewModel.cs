/*
 * Collects which oxyfuel preset parameters and delays the user has ticked, and reports them for
 * replacement. The tick boxes are plain bool properties. The Replace command turns the ticked ones
 * into a list of enum values, raises OnReplaceParameters with that list, clears the ticks and sets
 * CloseTrigger. Cancel clears the ticks and sets CloseTrigger without raising the event. The list
 * mixes OxyfuelParameterType and OxyfuelDelayType values, so a handler has to test each item's
 * type.
 */
namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	using GalaSoft.MvvmLight;
	using GalaSoft.MvvmLight.Command;
	using BrilaDex.GUI.Oxyfuel;
	using BrilaDex.GUI.Oxyfuel.Enumerations;
	using BrilaDex.GUI.Shared.Helpers;
	using BrilaDex.GUI.Shared.Models;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Input;

	public class OxyfuelPresetApplyForEachViewModel : ViewModelBase
	{
		/// <summary>
		/// Set to true by both Replace and Cancel as the close signal. This is the only field whose
		/// change raises PropertyChanged.
		/// </summary>
		private bool closeTrigger;

		private bool cuttingFeedIsChecked;

		private bool probeStartHeightIsChecked;

		private bool probeFeedIsChecked;

		private bool cuttingHeightIsChecked;

		private bool rapidHeightIsChecked;

		private bool probeRadiusIsChecked;

		private bool nozzleHeightIsChecked;

		private bool regDelayIsChecked;

		private bool regSpeedIsChecked;

		private bool pipeDiameterIsChecked;

		private bool firingSparkPrepDelayIsChecked;

		private bool firingSparkDelayIsChecked;

		private bool preheatDelayIsChecked;

		private bool burningDelayIsChecked;

		private bool cutOffDelayIsChecked;

		private bool preheatOffDelayIsChecked;

		public bool CloseTrigger
		{
			get
			{
				return this.closeTrigger;
			}
			set
			{
				// Assigning the value it already holds raises no notification, so listeners see
				// only real changes.
				if (this.closeTrigger == value)
				{
					return;
				}
				this.closeTrigger = value;
				this.RaisePropertyChanged("CloseTrigger");
			}
		}

		/// <summary>
		/// This and the flags below only store the value and raise no PropertyChanged. Replace
		/// reads them when it builds its list.
		/// </summary>
		public bool CuttingFeedIsChecked
		{
			get
			{
				return this.cuttingFeedIsChecked;
			}
			set
			{
				this.cuttingFeedIsChecked = value;
			}
		}

		public bool ProbeStartHeightIsChecked
		{
			get
			{
				return this.probeStartHeightIsChecked;
			}
			set
			{
				this.probeStartHeightIsChecked = value;
			}
		}

		public bool ProbeFeedIsChecked
		{
			get
			{
				return this.probeFeedIsChecked;
			}
			set
			{
				this.probeFeedIsChecked = value;
			}
		}

		public bool CuttingHeightIsChecked
		{
			get
			{
				return this.cuttingHeightIsChecked;
			}
			set
			{
				this.cuttingHeightIsChecked = value;
			}
		}

		public bool RapidHeightIsChecked
		{
			get
			{
				return this.rapidHeightIsChecked;
			}
			set
			{
				this.rapidHeightIsChecked = value;
			}
		}

		public bool ProbeRadiusIsChecked
		{
			get
			{
				return this.probeRadiusIsChecked;
			}
			set
			{
				this.probeRadiusIsChecked = value;
			}
		}

		public bool NozzleHeightIsChecked
		{
			get
			{
				return this.nozzleHeightIsChecked;
			}
			set
			{
				this.nozzleHeightIsChecked = value;
			}
		}

		public bool RegDelayIsChecked
		{
			get
			{
				return this.regDelayIsChecked;
			}
			set
			{
				this.regDelayIsChecked = value;
			}
		}

		public bool RegSpeedIsChecked
		{
			get
			{
				return this.regSpeedIsChecked;
			}
			set
			{
				this.regSpeedIsChecked = value;
			}
		}

		public bool PipeDiameterIsChecked
		{
			get
			{
				return this.pipeDiameterIsChecked;
			}
			set
			{
				this.pipeDiameterIsChecked = value;
			}
		}

		public bool FiringSparkPrepDelayIsChecked
		{
			get
			{
				return this.firingSparkPrepDelayIsChecked;
			}
			set
			{
				this.firingSparkPrepDelayIsChecked = value;
			}
		}

		public bool FiringSparkDelayIsChecked
		{
			get
			{
				return this.firingSparkDelayIsChecked;
			}
			set
			{
				this.firingSparkDelayIsChecked = value;
			}
		}

		public bool PreheatDelayIsChecked
		{
			get
			{
				return this.preheatDelayIsChecked;
			}
			set
			{
				this.preheatDelayIsChecked = value;
			}
		}

		public bool BurningDelayIsChecked
		{
			get
			{
				return this.burningDelayIsChecked;
			}
			set
			{
				this.burningDelayIsChecked = value;
			}
		}

		public bool CutOffDelayIsChecked
		{
			get
			{
				return this.cutOffDelayIsChecked;
			}
			set
			{
				this.cutOffDelayIsChecked = value;
			}
		}

		public bool PreheatOffDelayIsChecked
		{
			get
			{
				return this.preheatOffDelayIsChecked;
			}
			set
			{
				this.preheatOffDelayIsChecked = value;
			}
		}


		/// <summary>
		/// The payload list holds values of two enum types, in the order Replace adds them.
		/// </summary>
		public event EventHandler<EventArgs<List<Enum>>> OnReplaceParameters;

		private ICommand replaceCommand;

		private ICommand cancelCommand;

		public ICommand ReplaceCommand
		{
			get
			{
				// Created on first read and cached, so every later read returns the same
				// RelayCommand.
				return this.replaceCommand ?? (this.replaceCommand = new RelayCommand(() => this.Replace()));
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.Cancel()));
			}
		}

		private void Replace()
		{
			// A fresh list is built on each call. If nothing is ticked, the event is still raised,
			// with an empty list.
			List<Enum> list = new List<Enum>();
			// Parameter types are added first, in this fixed order, whatever order the boxes were
			// ticked in.
			if (this.CuttingFeedIsChecked)
			{
				list.Add(OxyfuelParameterType.CuttingFeed);
			}
			if (this.ProbeStartHeightIsChecked)
			{
				list.Add(OxyfuelParameterType.ProbeStartHeight);
			}
			if (this.ProbeFeedIsChecked)
			{
				list.Add(OxyfuelParameterType.ProbeFeed);
			}
			if (this.CuttingHeightIsChecked)
			{
				list.Add(OxyfuelParameterType.CuttingHeight);
			}
			if (this.RapidHeightIsChecked)
			{
				list.Add(OxyfuelParameterType.RapidHeight);
			}
			if (this.ProbeRadiusIsChecked)
			{
				list.Add(OxyfuelParameterType.ProbeRadius);
			}
			if (this.NozzleHeightIsChecked)
			{
				list.Add(OxyfuelParameterType.NozzleHeight);
			}
			if (this.RegDelayIsChecked)
			{
				list.Add(OxyfuelParameterType.RegDelay);
			}
			if (this.RegSpeedIsChecked)
			{
				list.Add(OxyfuelParameterType.RegSpeed);
			}
			if (this.PipeDiameterIsChecked)
			{
				list.Add(OxyfuelParameterType.PipeDiameter);
			}
			// Delay types follow the parameter types. For example, ticking CuttingHeight,
			// BurningDelay and PreheatDelay gives the list CuttingHeight, Preheat, Burning.
			if (this.PreheatDelayIsChecked)
			{
				list.Add(OxyfuelDelayType.Preheat);
			}
			if (this.PreheatOffDelayIsChecked)
			{
				list.Add(OxyfuelDelayType.PreheatOff);
			}
			if (this.BurningDelayIsChecked)
			{
				list.Add(OxyfuelDelayType.Burning);
			}
			if (this.CutOffDelayIsChecked)
			{
				list.Add(OxyfuelDelayType.CutOff);
			}
			// Raised before the ticks are cleared, so handlers run while the flags still show the
			// user's choice.
			ExtensionMethods.Raise(this.OnReplaceParameters, this, new EventArgs<List<Enum>>(list));
			// Clearing the ticks here means a later Replace on this same instance starts from
			// nothing ticked.
			this.OxyfuelPresetApplyForEachViewModel_Unchecking();
			this.CloseTrigger = true;
		}

		/// <summary>
		/// Clears the ticks and closes without raising OnReplaceParameters, so no replacement is
		/// reported.
		/// </summary>
		private void Cancel()
		{
			this.OxyfuelPresetApplyForEachViewModel_Unchecking();
			this.CloseTrigger = true;
		}

		/// <summary>
		/// Resets the same fourteen flags that Replace reads. Because these setters raise no
		/// notification, only this object's state changes.
		/// </summary>
		private void OxyfuelPresetApplyForEachViewModel_Unchecking()
		{
			this.CuttingFeedIsChecked = false;
			this.ProbeStartHeightIsChecked = false;
			this.ProbeFeedIsChecked = false;
			this.CuttingHeightIsChecked = false;
			this.RapidHeightIsChecked = false;
			this.ProbeRadiusIsChecked = false;
			this.NozzleHeightIsChecked = false;
			this.RegDelayIsChecked = false;
			this.RegSpeedIsChecked = false;
			this.PipeDiameterIsChecked = false;
			this.PreheatDelayIsChecked = false;
			this.PreheatOffDelayIsChecked = false;
			this.BurningDelayIsChecked = false;
			this.CutOffDelayIsChecked = false;
		}

		public OxyfuelPresetApplyForEachViewModel()
		{
		}
	}
}
