/*
 * Turns homing, zeroing and soft-limit button presses into control writes for this axis view
 * model. Each handler runs only while its Enabled flag is true. It then writes 1.0 to the matching
 * PMID entry through _pmControlsService, raises a property-changed notification, and publishes
 * ControlActionDone with the same ID and value. The write comes before both notifications, so
 * anything reacting to them runs after the value is stored. The machine-coordinate toggle is the
 * exception: it only flips a local property.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using System;

namespace BrilaDex.GUI.ViewModels
{
	public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// Sends the zero command for the W axis; if BtnZeroWEnabled is false, nothing is written
		/// or raised.
		/// </summary>
		private void OnZeroAxisW()
		{
			if (BtnZeroWEnabled)
			{
				// The value 1.0 marks the press; it is the same value the published action carries
				// below.
				_pmControlsService.SetValue(PMID.BtnZeroWID, 1.0);
				// Notifies bindings using the property name returned by this call.
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(43264));
				// The ControlAction carries the same ID and 1.0 as the write, an empty string and
				// no modifiers, so subscribers see exactly what was sent to the service.
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnZeroWID, 1.0, "", CMDModifiers.None)));
			}
		}

		/// <summary>
		/// Zeros the axes one after another in the order X, Y, Z, A, B, C, U, V, W; a disabled axis
		/// does not stop the later ones from running.
		/// </summary>
		private void ZeroAllAxis()
		{
			ZeroAction_X();
			ZeroAction_Y();
			ZeroAction_Z();
			ZeroAction_A();
			ZeroAction_B();
			ZeroAction_C();
			ZeroAction_U();
			ZeroAction_V();
			// W goes through the same enabled-guarded handler the W zero button uses.
			OnZeroAxisW();
		}

		/// <summary>
		/// Sends the combined homing-and-zero command; it is gated only by its own flag, not by the
		/// per-axis flags.
		/// </summary>
		private void OnHomingAndZero()
		{
			if (BtnHomingAndZeroEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomingAndZeroID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45706));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomingAndZeroID, 1.0, "", CMDModifiers.None)));
			}
		}

		/// <summary>
		/// Homes X alone. The Y through W handlers below follow this pattern, differing only in
		/// their flag, PMID entry and notified property.
		/// </summary>
		private void OnHomeAxisX()
		{
			if (BtnHomeXEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeXID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45802));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeXID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisY()
		{
			if (BtnHomeYEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeYID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45866));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeYID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisZ()
		{
			if (BtnHomeZEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeZID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45930));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeZID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisA()
		{
			if (BtnHomeAEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeAID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45994));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeAID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisB()
		{
			if (BtnHomeBEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeBID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46058));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeBID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisC()
		{
			if (BtnHomeCEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeCID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46122));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeCID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisU()
		{
			if (BtnHomeUEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeUID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46186));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeUID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisV()
		{
			if (BtnHomeVEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeVID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46250));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeVID, 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisW()
		{
			if (BtnHomeWEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomeWID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46314));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomeWID, 1.0, "", CMDModifiers.None)));
			}
		}

		/// <summary>
		/// Starts homing as a single command under its own ID, separate from the per-axis IDs.
		/// </summary>
		private void OnHoming()
		{
			if (BtnHomingEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnHomingID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46378));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnHomingID, 1.0, "", CMDModifiers.None)));
			}
		}

		/// <summary>
		/// Unlike the other handlers, this one writes nothing to the service and publishes no
		/// action itself.
		/// </summary>
		private void OnToggleMCoord()
		{
			if (!BtnMCoordEnabled)
			{
				return;
			}
			// Each enabled press inverts the current selection, so two presses return it to where
			// it started.
			MCoordSelected = !MCoordSelected;
		}

		/// <summary>
		/// Sends a 1.0 press for soft limits under the same guard-write-notify-publish sequence.
		/// </summary>
		private void OnSoftLimits()
		{
			if (BtnSoftLimitsEnabled)
			{
				_pmControlsService.SetValue(PMID.BtnSoftLimitsID, 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46482));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSoftLimitsID, 1.0, "", CMDModifiers.None)));
			}
		}
	}
}
