/*
 * Exposes the oxyfuel cutting parameters and their plus/minus buttons to a view as bindable
 * properties. The properties are backed by a shared PmControls store taken from the IoC container.
 * Value properties read straight from that store; when a new value differs by at least
 * SharedConstants.DoubleValueDifference, the setter publishes it through ControlActionDone and
 * notifies the binding. Plus/minus commands map an OxyfuelParameterType to a button ID and go
 * through DoControlAction, which writes the store, notifies and publishes. Changes coming back
 * arrive as a set of CompositeIDs on the controls-updated handler. That handler uses the
 * ID-to-property-name map to raise PropertyChanged for every bound property tied to those IDs, so
 * each ID used here needs an entry in that map.
 */
namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	using GalaSoft.MvvmLight;
	using GalaSoft.MvvmLight.Ioc;
	using GalaSoft.MvvmLight.Command;
	using BrilaDex.GUI.Shared.Models;
	using BrilaDex.GUI.Shared.Helpers;
	using BrilaDex.GUI.Core;
	using BrilaDex.GUI.Shared.Constants;
	using BrilaDex.GUI.Abstract;
	using BrilaDex.GUI.Oxyfuel.Enumerations;
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Input;

	public partial class ParametersViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// Holds no values of its own; every getter in this class queries this store on each read,
		/// so bindings show whatever it holds at the moment they re-read. Null when the constructor
		/// returns early in the designer.
		/// </summary>
		private readonly PmControls _pmControls;

		/// <summary>
		/// Carries each outgoing change as a ControlAction pairing a CompositeID with a double. It
		/// is raised both by the value setters and by DoControlAction.
		/// </summary>
		public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

		/// <summary>
		/// Created lazily on first read of CutParamPlusCommand and then reused, so the view always
		/// binds to the same command instance.
		/// </summary>
		private ICommand _cutParamPlusCommand;
		public ICommand CutParamPlusCommand { get { return _cutParamPlusCommand ?? (_cutParamPlusCommand = new RelayCommand<OxyfuelParameterType>(ControlCutParamPlusCommandExecute)); } }
		/// <summary>
		/// The binding's command parameter picks which button ID is sent. Both plus and minus pass
		/// the value 1, so the direction is carried by the ID, not by the sign of the value. For
		/// example, RegDelay sends OxyBtnRegDelayPlusID with 1.
		/// </summary>
		private void ControlCutParamPlusCommandExecute(OxyfuelParameterType parameter)
		{
			switch (parameter)
			{
				case OxyfuelParameterType.CuttingFeed:
					DoControlAction(PMID.OxyBtnCuttingFeedPlusID, 1);
					break;
				case OxyfuelParameterType.ProbeFeed:
					DoControlAction(PMID.OxyBtnProbeFeedPlusID, 1);
					break;
				case OxyfuelParameterType.CuttingHeight:
					DoControlAction(PMID.OxyBtnCuttingHeightPlusID, 1);
					break;
				case OxyfuelParameterType.RapidHeight:
					DoControlAction(PMID.OxyBtnRapidHeightPlusID, 1);
					break;
				case OxyfuelParameterType.ProbeRadius:
					DoControlAction(PMID.OxyBtnProbeRadiusPlusID, 1);
					break;
				case OxyfuelParameterType.NozzleHeight:
					DoControlAction(PMID.OxyBtnNozzleHeightPlusID, 1);
					break;
				case OxyfuelParameterType.RegDelay:
					DoControlAction(PMID.OxyBtnRegDelayPlusID, 1);
					break;
				case OxyfuelParameterType.RegSpeed:
					DoControlAction(PMID.OxyBtnRegSpeedPlusID, 1);
					break;
				case OxyfuelParameterType.PipeDiameter:
					DoControlAction(PMID.BtnPipeDiameterPlusID, 1);
					break;
				case OxyfuelParameterType.ProbeStartHeight:
					DoControlAction(PMID.OxyBtnProbeStartHeightPlusId, 1);
					break;
				// A parameter type without a case here sends nothing and raises no notification.
				default:
					break;
			}
		}

		/// <summary>
		/// Cached in the same way as the plus command, in its own field.
		/// </summary>
		private ICommand _cutParamMinusCommand;
		public ICommand CutParamMinusCommand { get { return _cutParamMinusCommand ?? (_cutParamMinusCommand = new RelayCommand<OxyfuelParameterType>(ControlCutParamMinusCommandExecute)); } }
		/// <summary>
		/// Mirrors the plus command case for case, sending each parameter's Minus button ID with
		/// the value 1.
		/// </summary>
		private void ControlCutParamMinusCommandExecute(OxyfuelParameterType parameter)
		{
			switch (parameter)
			{
				case OxyfuelParameterType.CuttingFeed:
					DoControlAction(PMID.OxyBtnCuttingFeedMinusID, 1);
					break;
				case OxyfuelParameterType.ProbeFeed:
					DoControlAction(PMID.OxyBtnProbeFeedMinusID, 1);
					break;
				case OxyfuelParameterType.CuttingHeight:
					DoControlAction(PMID.OxyBtnCuttingHeightMinusID, 1);
					break;
				case OxyfuelParameterType.RapidHeight:
					DoControlAction(PMID.OxyBtnRapidHeightMinusID, 1);
					break;
				case OxyfuelParameterType.ProbeRadius:
					DoControlAction(PMID.OxyBtnProbeRadiusMinusID, 1);
					break;
				case OxyfuelParameterType.NozzleHeight:
					DoControlAction(PMID.OxyBtnNozzleHeightMinusID, 1);
					break;
				case OxyfuelParameterType.RegDelay:
					DoControlAction(PMID.OxyBtnRegDelayMinusID, 1);
					break;
				case OxyfuelParameterType.RegSpeed:
					DoControlAction(PMID.OxyBtnRegSpeedMinusID, 1);
					break;
				case OxyfuelParameterType.PipeDiameter:
					DoControlAction(PMID.BtnPipeDiameterMinusID, 1);
					break;
				case OxyfuelParameterType.ProbeStartHeight:
					DoControlAction(PMID.OxyBtnProbeStartHeightMinusId, 1);
					break;
				// As with plus, an unlisted parameter type is ignored.
				default:
					break;
			}
		}

		/// <summary>
		/// Each value property pairs a getter on a value ID with a setter that publishes rather
		/// than stores: the setter never calls SetValue. What the getter returns after a set
		/// therefore depends on what the store holds once ControlActionDone handlers have run.
		/// </summary>
		public double CuttingFeed
		{
			get { return _pmControls.GetValue(PMID.OxyCuttingFeedID); }
			set
			{
				// The tolerance check drops near-repeat writes. Re-entering the stored value gives
				// a difference of 0, which returns here whenever the constant is positive, so no
				// event or notification fires.
				if (Math.Abs(_pmControls.GetValue(PMID.OxyCuttingFeedID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					// In the setters the event goes out before the PropertyChanged notification.
					// DoControlAction uses the opposite order.
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyCuttingFeedID, value)));
					// Index 0 is the value property's own name, and every key in the map has at
					// least that one entry.
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyCuttingFeedID][0]);
				}
			}
		}

		/// <summary>
		/// The IncVal properties follow the same read-from-store, publish-on-change pattern, each
		/// on its own ID.
		/// </summary>
		public double CuttingFeedIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyCuttingFeedIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyCuttingFeedIncValID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyCuttingFeedIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyCuttingFeedIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Uses the Id-suffixed IDs from PMID, which the map and the ProbeStartHeight buttons use
		/// as well.
		/// </summary>
		public double ProbeStartHeight
		{
			get { return _pmControls.GetValue(PMID.OxyProbeStartHeightId); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeStartHeightId) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeStartHeightId, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeStartHeightId][0]);
				}
			}
		}

		public double ProbeStartHeightIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyProbeStartHeightIncValId); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeStartHeightIncValId) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeStartHeightIncValId, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeStartHeightIncValId][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyProbeFeedID; its plus/minus commands send OxyBtnProbeFeedPlusID and
		/// OxyBtnProbeFeedMinusID.
		/// </summary>
		public double ProbeFeed
		{
			get { return _pmControls.GetValue(PMID.OxyProbeFeedID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeFeedID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeFeedID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeFeedID][0]);
				}
			}
		}

		public double ProbeFeedIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyProbeFeedIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeFeedIncValID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeFeedIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeFeedIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyCuttingHeightID.
		/// </summary>
		public double CuttingHeight
		{
			get { return _pmControls.GetValue(PMID.OxyCuttingHeightID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyCuttingHeightID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyCuttingHeightID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyCuttingHeightID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyCuttingHeightIncValID.
		/// </summary>
		public double CuttingHeightIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyCuttingHeightIncValID); }
			set
			{
				// The empty block behaves like the early return in the other setters: a change
				// within tolerance does nothing.
				if (Math.Abs(_pmControls.GetValue(PMID.OxyCuttingHeightIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyCuttingHeightIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyCuttingHeightIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyRapidHeightID; the IncVal setter below uses the empty-block form of
		/// the tolerance check.
		/// </summary>
		public double RapidHeight
		{
			get { return _pmControls.GetValue(PMID.OxyRapidHeightID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRapidHeightID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRapidHeightID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRapidHeightID][0]);
				}
			}
		}

		public double RapidHeightIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyRapidHeightIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRapidHeightIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRapidHeightIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRapidHeightIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyProbeRadiusID.
		/// </summary>
		public double ProbeRadius
		{
			get { return _pmControls.GetValue(PMID.OxyProbeRadiusID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeRadiusID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeRadiusID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeRadiusID][0]);
				}
			}
		}

		public double ProbeRadiusIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyProbeRadiusIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyProbeRadiusIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyProbeRadiusIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyProbeRadiusIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyNozzleHeightID.
		/// </summary>
		public double NozzleHeight
		{
			get { return _pmControls.GetValue(PMID.OxyNozzleHeightID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyNozzleHeightID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyNozzleHeightID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyNozzleHeightID][0]);
				}
			}
		}

		public double NozzleHeightIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyNozzleHeightIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyNozzleHeightIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyNozzleHeightIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyNozzleHeightIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyRegDelayID.
		/// </summary>
		public double RegDelay
		{
			get { return _pmControls.GetValue(PMID.OxyRegDelayID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRegDelayID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRegDelayID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRegDelayID][0]);
				}
			}
		}

		public double RegDelayIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyRegDelayIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRegDelayIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRegDelayIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRegDelayIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on OxyRegSpeedID.
		/// </summary>
		public double RegSpeed
		{
			get { return _pmControls.GetValue(PMID.OxyRegSpeedID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRegSpeedID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRegSpeedID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRegSpeedID][0]);
				}
			}
		}

		public double RegSpeedIncVal
		{
			get { return _pmControls.GetValue(PMID.OxyRegSpeedIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.OxyRegSpeedIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.OxyRegSpeedIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.OxyRegSpeedIncValID][0]);
				}
			}
		}

		/// <summary>
		/// Uses PipeDiameterID from PMID, and its buttons use BtnPipeDiameterPlusID and
		/// BtnPipeDiameterMinusID, as the command switches do.
		/// </summary>
		public double PipeDiameter
		{
			get { return _pmControls.GetValue(PMID.PipeDiameterID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.PipeDiameterID) - value) < SharedConstants.DoubleValueDifference)
					return;
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PipeDiameterID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.PipeDiameterID][0]);
				}
			}
		}

		/// <summary>
		/// Same pattern on PipeDiameterIncValID, with the empty-block tolerance check.
		/// </summary>
		public double PipeDiameterIncVal
		{
			get { return _pmControls.GetValue(PMID.PipeDiameterIncValID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.PipeDiameterIncValID) - value) < SharedConstants.DoubleValueDifference)
				{ }
				else
				{
					ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PipeDiameterIncValID, value)));
					RaisePropertyChanged(_controlsNameRelation[PMID.PipeDiameterIncValID][0]);
				}
			}
		}

		/// <summary>
		/// The Enabled properties have no setters or fields. The view learns of a change only when
		/// the controls-updated handler raises the name stored at index 0 of the button's map
		/// entry.
		/// </summary>
		public bool BtnCuttingFeedPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnCuttingFeedPlusID); } }
		public bool BtnCuttingFeedMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnCuttingFeedMinusID); } }

		public bool BtnProbeStartHeightPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeStartHeightPlusId); } }
		public bool BtnProbeStartHeightMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeStartHeightMinusId); } }

		public bool BtnProbeFeedPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeFeedPlusID); } }
		public bool BtnProbeFeedMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeFeedMinusID); } }

		public bool BtnCuttingHeightPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnCuttingHeightPlusID); } }
		public bool BtnCuttingHeightMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnCuttingHeightMinusID); } }

		public bool BtnRapidHeightPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRapidHeightPlusID); } }
		public bool BtnRapidHeightMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRapidHeightMinusID); } }

		public bool BtnProbeRadiusPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeRadiusPlusID); } }
		public bool BtnProbeRadiusMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnProbeRadiusMinusID); } }

		public bool BtnNozzleHeightPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnNozzleHeightPlusID); } }
		public bool BtnNozzleHeightMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnNozzleHeightMinusID); } }

		public bool BtnRegDelayPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRegDelayPlusID); } }
		public bool BtnRegDelayMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRegDelayMinusID); } }

		public bool BtnRegSpeedPlusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRegSpeedPlusID); } }
		public bool BtnRegSpeedMinusEnabled { get { return _pmControls.IsEnabled(PMID.OxyBtnRegSpeedMinusID); } }

		public bool BtnPipeDiameterPlusEnabled { get { return _pmControls.IsEnabled(PMID.BtnPipeDiameterPlusID); } }
		public bool BtnPipeDiameterMinusEnabled { get { return _pmControls.IsEnabled(PMID.BtnPipeDiameterMinusID); } }


		/// <summary>
		/// The State properties read IsActive for the same button IDs. They are refreshed through
		/// index 1 of the map entry, either by the controls-updated handler or by DoControlAction
		/// after a command.
		/// </summary>
		public bool BtnCuttingFeedPlusState { get { return _pmControls.IsActive(PMID.OxyBtnCuttingFeedPlusID); } }
		public bool BtnCuttingFeedMinusState { get { return _pmControls.IsActive(PMID.OxyBtnCuttingFeedMinusID); } }

		public bool BtnProbeStartHeightPlusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeStartHeightPlusId); } }
		public bool BtnProbeStartHeightMinusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeStartHeightMinusId); } }

		public bool BtnProbeFeedPlusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeFeedPlusID); } }
		public bool BtnProbeFeedMinusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeFeedMinusID); } }

		public bool BtnCuttingHeightPlusState { get { return _pmControls.IsActive(PMID.OxyBtnCuttingHeightPlusID); } }
		public bool BtnCuttingHeightMinusState { get { return _pmControls.IsActive(PMID.OxyBtnCuttingHeightMinusID); } }

		public bool BtnRapidHeightPlusState { get { return _pmControls.IsActive(PMID.OxyBtnRapidHeightPlusID); } }
		public bool BtnRapidHeightMinusState { get { return _pmControls.IsActive(PMID.OxyBtnRapidHeightMinusID); } }

		public bool BtnProbeRadiusPlusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeRadiusPlusID); } }
		public bool BtnProbeRadiusMinusState { get { return _pmControls.IsActive(PMID.OxyBtnProbeRadiusMinusID); } }

		public bool BtnNozzleHeightPlusState { get { return _pmControls.IsActive(PMID.OxyBtnNozzleHeightPlusID); } }
		public bool BtnNozzleHeightMinusState { get { return _pmControls.IsActive(PMID.OxyBtnNozzleHeightMinusID); } }

		public bool BtnRegDelayPlusState { get { return _pmControls.IsActive(PMID.OxyBtnRegDelayPlusID); } }
		public bool BtnRegDelayMinusState { get { return _pmControls.IsActive(PMID.OxyBtnRegDelayMinusID); } }

		public bool BtnRegSpeedPlusState { get { return _pmControls.IsActive(PMID.OxyBtnRegSpeedPlusID); } }
		public bool BtnRegSpeedMinusState { get { return _pmControls.IsActive(PMID.OxyBtnRegSpeedMinusID); } }

		public bool BtnPipeDiameterPlusState { get { return _pmControls.IsActive(PMID.BtnPipeDiameterPlusID); } }
		public bool BtnPipeDiameterMinusState { get { return _pmControls.IsActive(PMID.BtnPipeDiameterMinusID); } }

		/// <summary>
		/// Hands the subscriber callback to whatever publishes control updates. It returns the same
		/// delegate each time, which is null in the designer.
		/// </summary>
		public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get { return _controlsUpdatedEventHandler; } }
		/// <summary>
		/// Stored once in the constructor, so repeated reads of the property give an identical
		/// delegate instance.
		/// </summary>
		private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;

		/// <summary>
		/// Maps each CompositeID to the property names bound to it. Value IDs map to one name;
		/// button IDs map to two, Enabled then State. Indexing with an ID that has no entry throws
		/// KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<CompositeID, string[]> _controlsNameRelation;

		public ParametersViewModel()
		{
			// Runs before the design-time check, so it is called in the designer as well as at run
			// time.
			EnablePostRestart();

			// In the designer the constructor stops here, leaving the store, the map and the
			// handler unset.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			// The store is resolved before the map is built and before any getter can be read.
			_pmControls = SimpleIoc.Default.GetInstance<PmControls>();

			// Built here because the field is readonly and can only be assigned in the
			// constructor.
			_controlsNameRelation = CreateControlsNameRelation();

			// Assigned last, after the map it reads from exists.
			_controlsUpdatedEventHandler = ControlsUpdatedEventHandler_ControlsUpdated;
		}

		#region Outgoing events

		/// <summary>
		/// Unlike the setters, this writes the store itself before notifying. A re-read triggered
		/// by the notification therefore comes after the write.
		/// </summary>
		private void DoControlAction(CompositeID controlID, double value, string unit = null)
		{
			_pmControls.SetValue(controlID, value);
			// With no unit given, index 1 of the entry is used. Only button IDs have a second name
			// (the State property), so a value ID passed here without a unit would throw
			// IndexOutOfRangeException. The commands pass button IDs only.
			RaisePropertyChanged(unit ?? _controlsNameRelation[controlID][1]);
			// Published after the store is written and the State property is refreshed.
			ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(controlID, value)));
		}
		#endregion

		#region Events

		/// <summary>
		/// Walks the map's keys instead of the incoming set, so IDs in the set that have no entry
		/// are skipped. For example, a set holding OxyBtnRegDelayPlusID and an unmapped ID raises
		/// only BtnRegDelayPlusEnabled and BtnRegDelayPlusState.
		/// </summary>
		private void ControlsUpdatedEventHandler_ControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
		{
			foreach (CompositeID id in _controlsNameRelation.Keys)
			{
				if (e.Data.Contains(id))
				{
					// Raises every name for the ID: one for a value, two for a button, so both the
					// Enabled and State bindings re-read.
					for (int i = 0; i < _controlsNameRelation[id].Length; i++)
					{
						RaisePropertyChanged(_controlsNameRelation[id][i]);
					}
				}
			}
		}

		#endregion

		#region Extra members

		/// <summary>
		/// Returns 40 entries: 20 value IDs (ten parameters, each with an IncVal) and 20 button IDs
		/// (a plus and a minus for each parameter). Uses nameof, so renaming a property keeps its
		/// notification name in step.
		/// </summary>
		private Dictionary<CompositeID, string[]> CreateControlsNameRelation()
		{
			// Reached with the field already set only if called after the constructor has assigned
			// it; the exception stops the map from being rebuilt.
			if (_controlsNameRelation != null)
				throw new InvalidOperationException(nameof(_controlsNameRelation) + " cannot be initialized twice");

			// The order of names in each array matters: setters read index 0 and DoControlAction
			// reads index 1, so button entries must list Enabled before State.
			return new Dictionary<CompositeID, string[]>
			{
				{ PMID.OxyCuttingFeedID,						new string[] { nameof(CuttingFeed) } },
				{ PMID.OxyCuttingFeedIncValID,					new string[] { nameof(CuttingFeedIncVal) } },
				{ PMID.OxyProbeStartHeightId,					new string[] { nameof(ProbeStartHeight) } },
				{ PMID.OxyProbeStartHeightIncValId,				new string[] { nameof(ProbeStartHeightIncVal) } },
				{ PMID.OxyProbeFeedID,							new string[] { nameof(ProbeFeed) } },
				{ PMID.OxyProbeFeedIncValID,					new string[] { nameof(ProbeFeedIncVal) } },
				{ PMID.OxyCuttingHeightID,						new string[] { nameof(CuttingHeight) } },
				{ PMID.OxyCuttingHeightIncValID,				new string[] { nameof(CuttingHeightIncVal) } },
				{ PMID.OxyRapidHeightID,						new string[] { nameof(RapidHeight) } },
				{ PMID.OxyRapidHeightIncValID,					new string[] { nameof(RapidHeightIncVal) } },
				{ PMID.OxyProbeRadiusID,						new string[] { nameof(ProbeRadius) } },
				{ PMID.OxyProbeRadiusIncValID,					new string[] { nameof(ProbeRadiusIncVal) } },
				{ PMID.OxyNozzleHeightID,						new string[] { nameof(NozzleHeight) } },
				{ PMID.OxyNozzleHeightIncValID,					new string[] { nameof(NozzleHeightIncVal) } },
				{ PMID.OxyRegDelayID,							new string[] { nameof(RegDelay) } },
				{ PMID.OxyRegDelayIncValID,						new string[] { nameof(RegDelayIncVal) } },
				{ PMID.OxyRegSpeedID,							new string[] { nameof(RegSpeed) } },
				{ PMID.OxyRegSpeedIncValID,						new string[] { nameof(RegSpeedIncVal) } },
				{ PMID.PipeDiameterID,							new string[] { nameof(PipeDiameter) } },
				{ PMID.PipeDiameterIncValID,					new string[] { nameof(PipeDiameterIncVal) } },
				{ PMID.OxyBtnCuttingFeedPlusID,					new string[] { nameof(BtnCuttingFeedPlusEnabled), nameof(BtnCuttingFeedPlusState) } },
				{ PMID.OxyBtnCuttingFeedMinusID,				new string[] { nameof(BtnCuttingFeedMinusEnabled), nameof(BtnCuttingFeedMinusState) } },
				{ PMID.OxyBtnProbeStartHeightPlusId,			new string[] { nameof(BtnProbeStartHeightPlusEnabled), nameof(BtnProbeStartHeightPlusState) } },
				{ PMID.OxyBtnProbeStartHeightMinusId,			new string[] { nameof(BtnProbeStartHeightMinusEnabled), nameof(BtnProbeStartHeightMinusState) } },
				{ PMID.OxyBtnProbeFeedPlusID,					new string[] { nameof(BtnProbeFeedPlusEnabled), nameof(BtnProbeFeedPlusState) } },
				{ PMID.OxyBtnProbeFeedMinusID,					new string[] { nameof(BtnProbeFeedMinusEnabled), nameof(BtnProbeFeedMinusState) } },
				{ PMID.OxyBtnCuttingHeightPlusID,				new string[] { nameof(BtnCuttingHeightPlusEnabled), nameof(BtnCuttingHeightPlusState) } },
				{ PMID.OxyBtnCuttingHeightMinusID,				new string[] { nameof(BtnCuttingHeightMinusEnabled), nameof(BtnCuttingHeightMinusState) } },
				{ PMID.OxyBtnRapidHeightPlusID,					new string[] { nameof(BtnRapidHeightPlusEnabled), nameof(BtnRapidHeightPlusState) } },
				{ PMID.OxyBtnRapidHeightMinusID,				new string[] { nameof(BtnRapidHeightMinusEnabled), nameof(BtnRapidHeightMinusState) } },
				{ PMID.OxyBtnProbeRadiusPlusID,					new string[] { nameof(BtnProbeRadiusPlusEnabled), nameof(BtnProbeRadiusPlusState) } },
				{ PMID.OxyBtnProbeRadiusMinusID,				new string[] { nameof(BtnProbeRadiusMinusEnabled), nameof(BtnProbeRadiusMinusState) } },
				{ PMID.OxyBtnNozzleHeightPlusID,				new string[] { nameof(BtnNozzleHeightPlusEnabled), nameof(BtnNozzleHeightPlusState) } },
				{ PMID.OxyBtnNozzleHeightMinusID,				new string[] { nameof(BtnNozzleHeightMinusEnabled), nameof(BtnNozzleHeightMinusState) } },
				{ PMID.OxyBtnRegDelayPlusID,					new string[] { nameof(BtnRegDelayPlusEnabled), nameof(BtnRegDelayPlusState) } },
				{ PMID.OxyBtnRegDelayMinusID,					new string[] { nameof(BtnRegDelayMinusEnabled), nameof(BtnRegDelayMinusState) } },
				{ PMID.OxyBtnRegSpeedPlusID,					new string[] { nameof(BtnRegSpeedPlusEnabled), nameof(BtnRegSpeedPlusState) } },
				{ PMID.OxyBtnRegSpeedMinusID,					new string[] { nameof(BtnRegSpeedMinusEnabled), nameof(BtnRegSpeedMinusState) } },
				{ PMID.BtnPipeDiameterPlusID,					new string[] { nameof(BtnPipeDiameterPlusEnabled), nameof(BtnPipeDiameterPlusState) } },
				{ PMID.BtnPipeDiameterMinusID,					new string[] { nameof(BtnPipeDiameterMinusEnabled), nameof(BtnPipeDiameterMinusState) } }
			};
		}
		#endregion
	}
}
