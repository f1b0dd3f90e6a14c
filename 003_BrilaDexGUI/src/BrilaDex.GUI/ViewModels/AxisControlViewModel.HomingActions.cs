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
		private void OnZeroAxisW()
		{
			if (BtnZeroWEnabled)
			{
				_pmControlsService.SetValue(amg(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(43264));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amg(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void UpdateControls()
		{
			ZeroAction_X();
			ZeroAction_Y();
			ZeroAction_Z();
			ZeroAction_A();
			ZeroAction_B();
			ZeroAction_C();
			ZeroAction_U();
			ZeroAction_V();
			OnZeroAxisW();
		}

		private void OnHomingAndZero()
		{
			if (BtnHomingAndZeroEnabled)
			{
				_pmControlsService.SetValue(amz(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45706));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amz(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisX()
		{
			if (BtnHomeXEnabled)
			{
				_pmControlsService.SetValue(amh(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45802));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amh(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisY()
		{
			if (BtnHomeYEnabled)
			{
				_pmControlsService.SetValue(ami(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45866));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ami(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisZ()
		{
			if (BtnHomeZEnabled)
			{
				_pmControlsService.SetValue(amj(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45930));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amj(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisA()
		{
			if (BtnHomeAEnabled)
			{
				_pmControlsService.SetValue(amk(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45994));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amk(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisB()
		{
			if (BtnHomeBEnabled)
			{
				_pmControlsService.SetValue(aml(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46058));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(aml(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisC()
		{
			if (BtnHomeCEnabled)
			{
				_pmControlsService.SetValue(amm(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46122));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amm(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisU()
		{
			if (BtnHomeUEnabled)
			{
				_pmControlsService.SetValue(amn(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46186));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amn(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisV()
		{
			if (BtnHomeVEnabled)
			{
				_pmControlsService.SetValue(amo(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46250));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amo(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisW()
		{
			if (BtnHomeWEnabled)
			{
				_pmControlsService.SetValue(amp(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46314));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(amp(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHoming()
		{
			if (BtnHomingEnabled)
			{
				_pmControlsService.SetValue(ana(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46378));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(ana(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnToggleMCoord()
		{
			if (!BtnMCoordEnabled)
			{
				return;
			}
			MCoordSelected = !MCoordSelected;
		}

		private void OnSoftLimits()
		{
			if (BtnSoftLimitsEnabled)
			{
				_pmControlsService.SetValue(anc(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46482));
				ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(anc(), 1.0, "", CMDModifiers.None)));
			}
		}
	}
}
