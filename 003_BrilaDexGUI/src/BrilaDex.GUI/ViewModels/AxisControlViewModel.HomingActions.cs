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
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amg(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(43264));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amg(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void UpdateControls()
		{
			GBHDIGFFPFNHBBLNCCLHLKLPGIAHBCCPKHHD();
			BNEEBHDEOGGMFODBGLKMFNBLHAPGHLOLJGEA();
			MCENKEPGPPEAECOIAGAOJLPHNIIMNNCKMFBF();
			CNPIPLKNOPGEHLLIBDIEKKDMEJGMKPHHEMMK();
			KPDHLMPHLDNOBPDABLCJBFKDPLDBAJLNBPJP();
			KCCKLNHNFBCKDIBHKGEKOPPKEACGHLLLCOKM();
			PBPJBNGNGIEFIHNCNPHMBFBOKCDPCJNNPLAF();
			FDIBMNMLMIHJLENIINCOKKNJECPBFIPMKIFA();
			OnZeroAxisW();
		}

		private void OnHomingAndZero()
		{
			if (BtnHomingAndZeroEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amz(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45706));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amz(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisX()
		{
			if (BtnHomeXEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amh(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45802));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amh(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisY()
		{
			if (BtnHomeYEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(ami(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45866));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ami(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisZ()
		{
			if (BtnHomeZEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amj(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45930));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amj(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisA()
		{
			if (BtnHomeAEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amk(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(45994));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amk(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisB()
		{
			if (BtnHomeBEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(aml(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46058));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(aml(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisC()
		{
			if (BtnHomeCEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amm(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46122));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amm(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisU()
		{
			if (BtnHomeUEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amn(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46186));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amn(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisV()
		{
			if (BtnHomeVEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amo(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46250));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amo(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHomeAxisW()
		{
			if (BtnHomeWEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(amp(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46314));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(amp(), 1.0, "", CMDModifiers.None)));
			}
		}

		private void OnHoming()
		{
			if (BtnHomingEnabled)
			{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(ana(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46378));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(ana(), 1.0, "", CMDModifiers.None)));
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
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(anc(), 1.0);
				RaisePropertyChanged(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(46482));
				LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(anc(), 1.0, "", CMDModifiers.None)));
			}
		}
	}
}
