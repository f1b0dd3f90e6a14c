using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Mill4Axis.Services;
using BrilaDex.GUI.Mill4Axis.ViewModels.Features;
using BrilaDex.GUI.Mill4Axis.Views;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Mill4Axis
{
	/// <summary>
	/// The milling 4-axis module, started by the GUI's ModuleManager. Its panels are the host's view models
	/// (MainCore registers them itself); the module shows them in its own views.
	/// </summary>
	public class Main : IModule
	{
		private const string MODULE_ID = "b0bd5906-9403-41b2-8012-be88d532085c";

		public void Initialize()
		{
			this.RegisterPMControls();
			// FeaturesServiceExample takes the features view model when it is first used (Execute)
			SimpleIoc.Default.Register<FeaturesViewModel>();
			this.RegisterViews();
		}

		public void Execute(object[] args)
		{
			SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>().LicenseTypeChanged += FeaturesServiceExample.Instance.FeaturesClassEventHandler;
		}

		public void Deactivate()
		{
			SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>().LicenseTypeChanged -= FeaturesServiceExample.Instance.FeaturesClassEventHandler;
			SimpleIoc.Default.Unregister<FeaturesViewModel>();
		}

		public string GetID()
		{
			return MODULE_ID;
		}

		public ModuleType GetModuleType()
		{
			return ModuleType.Milling;
		}

		private void RegisterViews()
		{
			DataTemplateManager mainTemplateManager = new DataTemplateManager();
			mainTemplateManager.RegisterDataTemplate(typeof(MainWindowViewModel), typeof(mwUserControl));
			mainTemplateManager.RegisterDataTemplate(typeof(ConfigurationDataViewModel), typeof(settingsUserControl));
		}

		private void RegisterPMControls()
		{
			HashSet<CompositeID> moduleControls = new HashSet<CompositeID>
			{
				PMID.TokenPinStatesID,
				PMID.TimeElapsedID,
				PMID.TimeToCompleteID,
				PMID.BtnCalculateTimeID,
				PMID.BtnClearGCodeCacheID,
				PMID.BtnCloseGCodeID,
				PMID.BtnGCodeStartLineID,
				PMID.BtnGCodeReverseRunID,
				PMID.BtnGCodeExecuteLineID,
				PMID.AxisXCoordID,
				PMID.AxisYCoordID,
				PMID.AxisZCoordID,
				PMID.AxisACoordID,
				PMID.BtnZeroXID,
				PMID.BtnZeroYID,
				PMID.BtnZeroZID,
				PMID.BtnZeroAID,
				PMID.BtnHomingAndZeroID,
				PMID.BtnHomeXID,
				PMID.BtnHomeYID,
				PMID.BtnHomeZID,
				PMID.BtnHomeAID,
				PMID.BtnHomingID,
				PMID.BtnSoftLimitsID,
				PMID.LEDHomingXStateID,
				PMID.LEDHomingYStateID,
				PMID.LEDHomingZStateID,
				PMID.LEDHomingAStateID,
				PMID.LEDCurrentServerUnitsID,
				PMID.BtnMachineStartID,
				PMID.BtnMachineStopID,
				PMID.BtnMachineEnableID,
				PMID.BtnJogZeroID,
				PMID.BtnJogXPlusID,
				PMID.BtnJogYPlusID,
				PMID.BtnJogZPlusID,
				PMID.BtnJogAPlusID,
				PMID.BtnJogXMinusID,
				PMID.BtnJogYMinusID,
				PMID.BtnJogZMinusID,
				PMID.BtnJogAMinusID,
				PMID.BtnJRPlusID,
				PMID.BtnJRMinusID,
				PMID.BtnJogModeIncID,
				PMID.BtnJogModeContID,
				PMID.BtnJogUnitsModeID,
				PMID.JogRateID,
				PMID.JogRateMinID,
				PMID.JogRateMaxID,
				PMID.JogRateInUnitsID,
				PMID.JogXAnalogID,
				PMID.JogYAnalogID,
				PMID.JogZAnalogID,
				PMID.JogAAnalogID,
				PMID.JogStepID,
				PMID.BtnProbeXMinusID,
				PMID.BtnProbeYMinusID,
				PMID.BtnProbeXPlusID,
				PMID.BtnProbeYPlusID,
				PMID.BtnProbeZID,
				PMID.RRCurPercentID,
				PMID.FRCurMinuteID,
				PMID.FRCurPercentID,
				PMID.FRCurRevID,
				PMID.FRMinID,
				PMID.FRMaxID,
				PMID.FRNormalID,
				PMID.BtnFRMaxID,
				PMID.BtnFRMinID,
				PMID.BtnFRNormalID,
				PMID.BtnFRMinusID,
				PMID.BtnFRPlusID,
				PMID.FRRRCurMinuteID,
				PMID.AxisMCoordXID,
				PMID.AxisMCoordYID,
				PMID.AxisMCoordZID,
				PMID.AxisMCoordAID,
				PMID.AxisWorkOffsetXID,
				PMID.AxisWorkOffsetYID,
				PMID.AxisWorkOffsetZID,
				PMID.AxisWorkOffsetAID,
				PMID.AxisG92OffsetXID,
				PMID.AxisG92OffsetYID,
				PMID.AxisG92OffsetZID,
				PMID.AxisG92OffsetAID,
				PMID.AxisToolOffsetXID,
				PMID.AxisToolOffsetYID,
				PMID.AxisToolOffsetZID,
				PMID.AxisToolOffsetAID,
				PMID.AxisSoftLimitXMinusWrkId,
				PMID.AxisSoftLimitXPlusWrkId,
				PMID.AxisSoftLimitYMinusWrkId,
				PMID.AxisSoftLimitYPlusWrkId,
				PMID.AxisSoftLimitZMinusWrkId,
				PMID.AxisSoftLimitZPlusWrkId,
				PMID.AxisSoftLimitAMinusWrkId,
				PMID.AxisSoftLimitAPlusWrkId,
				PMID.CurStringNumberID,
				PMID.TotalStringsCountID,
				PMID.FileGCodeOutPortID,
				PMID.FileGCodeInPortID,
				PMID.File3DPortID,
				PMID.LEDFileLoadingID,
				PMID.LEDGCodeRunningID,
				PMID.LEDMDIRunningID,
				PMID.CurrentStatusID,
				PMID.CurrentProfileID,
				PMID.SrvErrorID,
				PMID.SrvWarningID,
				PMID.SrvVersionID,
				PMID.SrvConfigID,
				PMID.DevNetworkSettingsID,
				PMID.SrvNameID,
				PMID.CurDeviceID,
				PMID.AllDevicesID,
				PMID.GCodeToEnterID,
				PMID.FilePathID,
				PMID.DevConnStateID,
				PMID.DevLicenseStateID,
				PMID.ServerLocaleID,
				PMID.CurSrvClientsConnectedID,
				PMID.CurModalStateID,
				PMID.LicenseTypeID,
				PMID.ActivateOutputID,
				PMID.DeactivateOutputID,
				PMID.PipeDiameterID,
				PMID.PipeDiameterIncValID,
				PMID.BtnPipeDiameterMinusID,
				PMID.BtnPipeDiameterPlusID,
				PMID.BtnSetSimulationActiveID,
				PMID.BtnSetDefaultDeviceConfigId,
				PMID.BtnSetSimulationMarkingId,
				PMID.BtnFirstAlignmentPositionId,
				PMID.BtnSecondAlignmentPositionId,
				PMID.BtnClearAlignmentId,
				PMID.AxisXandYRotationId,
				PMID.ChangeDeviceNameId,
				PMID.FeedRateFromGcodeId,
				PMID.CurrentModuleTypeID,
				PMID.BtnHalfXId,
				PMID.BtnHalfYId,
				PMID.BtnHalfZId,
				PMID.BtnHalfAId,
				PMID.BtnSafeZId,
				PMID.ModelAxisXId,
				PMID.ModelAxisYId,
				PMID.ModelAxisZId,
				PMID.ModelAxisAId,

				PMID.BtnRRPlusID,
				PMID.BtnRRMinusID,
				PMID.BtnRRMinID,
				PMID.BtnRRMaxID,
				PMID.RRCurMinuteID,
				PMID.RRCurRevID,
				PMID.RRMaxID,
				PMID.RRMinID,
				PMID.RRNormalID,

				PMID.BtnSpCWID,
				PMID.BtnSpCCWID,
				PMID.BtnSpNormalID,
				PMID.BtnSpMinusID,
				PMID.BtnSpPlusID,
				PMID.BtnSpToggleID,
				PMID.BtnFloodToggleID,
				PMID.BtnMistToggleID,
				PMID.SpCurMinuteID,
				PMID.SpCurPercentID,
				PMID.SpHighID,
				PMID.SpLowID,
				PMID.SpNormalID,
				PMID.SpindleSpeedFromGcodeId,
				PMID.LedSpindleChangingId,
				PMID.BtnLockFroSroId,

				PMID.ToolNumberID,
				PMID.ToolHeightID,
				PMID.ToolDiamID,
				PMID.LEDToolChangeID,

				PMID.BtnNewGCodeID,
				PMID.BtnLoadGCodeID,
				PMID.BtnLoadRecentGCodeID,
				PMID.BtnEditGCodeID,
				PMID.BtnMDIEnterID,
				PMID.BtnGCodeFirstLineID,
				PMID.BtnGCodeLastLineID,
				PMID.BtnGCodeOneLineUpID,
				PMID.BtnGCodeOneLineDownID,
				PMID.BtnGCodeFastLineUpID,
				PMID.BtnGCodeFastLineDownID,
				PMID.BtnGCodePrevContourID,
				PMID.BtnGCodeNextContourID,
				PMID.BtnGcodeRewindId,
				PMID.BtnSetCurrentLineToExecuteID,
				PMID.LocalStringNumberID,
				PMID.BtnGenericActionConfirmationId,

				PMID.BtnMCoordID,
				PMID.BtnJogIncCycleStepSwitcherId,

				PMID.BtnUp3DID,
				PMID.BtnDown3DID,
				PMID.BtnLeft3DID,
				PMID.BtnRight3DID,
				PMID.BtnZoom3DInID,
				PMID.BtnZoom3DOutID,
				PMID.BtnReset3DID,
				PMID.BtnReset3DRightID,
				PMID.BtnReset3DForwardID,
				PMID.BtnReset3DPerspectiveID,
				PMID.BtnSetMoveModeID,
				PMID.BtnSetRotateModeID
			};
			ExtensionMethods.Raise<EventArgs<HashSet<CompositeID>>>(this.PMControlsReady, this, new EventArgs<HashSet<CompositeID>>(moduleControls));
		}

		public event EventHandler<SettingsUpdatedEventArgs> ModuleSettingsUpdated;

		public event EventHandler<EventArgs<HashSet<CompositeID>>> PMControlsReady;
	}
}
