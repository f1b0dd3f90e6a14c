/*
 * Connects the oxyfuel module to the host application. Initialize announces the module's control
 * IDs through PMControlsReady, maps view model types to their views and hooks up localization.
 * Execute wires the settings events and registers view models with MainCore as control-action
 * publishers and control-update subscribers. Deactivate undoes the settings and language
 * subscriptions and then cleans up the view model locator. All shared instances come from
 * SimpleIoc.Default, whose GetInstance returns one cached instance per type, so the handlers
 * Execute adds and Deactivate removes belong to the same objects. The expected order is
 * Initialize, then Execute, then Deactivate, because Deactivate reads localizationHelper, which
 * only Initialize sets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.ViewModels;
using BrilaDex.GUI.Oxyfuel.Views.MainWindow;
using BrilaDex.GUI.Oxyfuel.Views.SettingsWindow;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using OxyLocalizationHelper = BrilaDex.GUI.Oxyfuel.ViewLocatorBase;

namespace BrilaDex.GUI.Oxyfuel
{
	public partial class Main : IModule
	{
		/// <summary>
		/// Only loads the component here; no container lookups, event subscriptions or control
		/// announcements happen until Initialize is called.
		/// </summary>
		public Main()
		{
			this.InitializeComponent();
		}

		public void Initialize()
		{
			// RegisterPMControls runs first and raises PMControlsReady synchronously, so the host
			// must attach its handler before calling Initialize. The ID set is raised only here,
			// so a handler attached later never receives it.
			this.RegisterPMControls();
			// Each RegisterDataTemplate call pairs a view model type with the view type that
			// renders it. The manager is kept in a field so these pairings stay held by the
			// module.
			this.mainTemplateManager = new DataTemplateManager();
			this.mainTemplateManager.RegisterDataTemplate(typeof(PreheatViewModel), typeof(mPreheatView));
			this.mainTemplateManager.RegisterDataTemplate(typeof(ParametersViewModel), typeof(CutParamsTabView));
			this.mainTemplateManager.RegisterDataTemplate(typeof(OxyConfigurationViewModel), typeof(tabSettingsOxyfuelView));
			// mIgnitionViewModel is mapped to mPreheatView, the same view used for
			// PreheatViewModel, so ignition and preheat content render with one view type.
			this.mainTemplateManager.RegisterDataTemplate(typeof(mIgnitionViewModel), typeof(mPreheatView));
			this.mainTemplateManager.RegisterDataTemplate(typeof(MainWindowViewModel), typeof(mwUserControl));
			this.mainTemplateManager.RegisterDataTemplate(typeof(ConfigurationDataViewModel), typeof(settingsUserControl));
			this.moduleResources = new ModuleResources();
			// The helper is resolved from the container and stored in a field. That way, the
			// handler subscribed below and the one removed in Deactivate come from the same
			// instance and match when unsubscribing.
			this.localizationHelper = SimpleIoc.Default.GetInstance<OxyLocalizationHelper>();
			// Seeds the helper with the current thread's UI culture, so text is correct before any
			// language-change event fires.
			this.localizationHelper.UpdateLanguage(Thread.CurrentThread.CurrentUICulture);
			// From now on, every language change reaches the helper; Deactivate removes this
			// subscription.
			SimpleIoc.Default.GetInstance<LocalizationManager>().OnLanguageChanged += this.localizationHelper.SettingsUpdated;
		}

		public void Deactivate()
		{
			// If Initialize never ran, localizationHelper is null and building this delegate
			// throws, so Deactivate must follow Initialize.
			SimpleIoc.Default.GetInstance<LocalizationManager>().OnLanguageChanged -= this.localizationHelper.SettingsUpdated;
			// Removes the handlers Execute added. Each Execute adds one pair and each Deactivate
			// removes one, so the calls should stay paired to avoid a handler left attached twice.
			SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsApplying -= SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>().SettingsApplyingEventHandler;
			SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsUpdated -= SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>().SettingsUpdatedEventHandler;
			// Cleanup runs after the unsubscriptions, so the lookups above still resolve the same
			// instances that Execute subscribed.
			ViewModels.Locator.ViewModelLocator.Cleanup();
		}

		/// <summary>
		/// The args array is not read. Settings wiring happens before the MainCore check, so it
		/// takes effect even when no core instance exists.
		/// </summary>
		public void Execute(object[] args)
		{
			SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsApplying += SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>().SettingsApplyingEventHandler;
			SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsUpdated += SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>().SettingsUpdatedEventHandler;
			MainCore mainCore = MainCore.Instance;
			// With no MainCore instance, the method returns after wiring settings, and no view
			// model is registered for control actions or updates.
			if (mainCore == null)
			{
				return;
			}
			// Seven view models register as publishers of control actions, so user actions in them
			// reach MainCore.
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<OxyMainWindowViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mIgnitionViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PreheatViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<CuttingViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<mSharedLEDsViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<ParametersViewModel>());
			mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>());
			// Eight instances register for control updates: the same seven publishers plus
			// OxyClientVisualState, which only listens and never publishes.
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<OxyMainWindowViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mIgnitionViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PreheatViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<CuttingViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<mSharedLEDsViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<ParametersViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<OxyConfigurationViewModel>());
			mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<OxyClientVisualState>());
		}

		/// <summary>
		/// Returns the MODULE_ID field unchanged; the host uses this value to identify the module.
		/// </summary>
		public string GetID()
		{
			return this.MODULE_ID;
		}

		/// <summary>
		/// Always reports PMOxy, regardless of the module's state or whether Initialize has run.
		/// </summary>
		public ModuleType GetModuleType()
		{
			return ModuleType.PMOxy;
		}

		/// <summary>
		/// Builds a fresh set of CompositeID values on every call and passes it to PMControlsReady
		/// handlers without keeping a reference. The list covers G-code, axes, jogging, homing,
		/// probing, feed rates, device status and the oxyfuel-specific LEDs, delays, heights and
		/// buttons. Because it is a HashSet, any repeated ID collapses into one entry.
		/// </summary>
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
				PMID.BtnRRPlusID,
				PMID.BtnRRMinusID,
				PMID.BtnRRMinID,
				PMID.BtnRRMaxID,
				PMID.RRCurPercentID,
				PMID.RRCurMinuteID,
				PMID.RRCurRevID,
				PMID.RRMaxID,
				PMID.RRMinID,
				PMID.RRNormalID,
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
				PMID.LEDFileProcessingID,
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
				PMID.OxyLedMoveEnaID,
				PMID.OxyLedRegEnaID,
				PMID.OxyLedUpID,
				PMID.OxyLedDownID,
				PMID.OxyLedPreheatInProgressID,
				PMID.OxyLedOnlineID,
				PMID.OxyLedIgniterOnID,
				PMID.OxyLedPreheatOnID,
				PMID.OxyLedCuttingOnID,
				PMID.OxyLedIgniterChgID,
				PMID.OxyLedPreheatChgID,
				PMID.OxyLedCuttingChgID,
				PMID.OxyCuttingFeedID,
				PMID.OxyCuttingFeedIncValID,
				PMID.OxyProbeFeedID,
				PMID.OxyProbeFeedIncValID,
				PMID.OxyPreheatDelayID,
				PMID.OxyPreheatDelayIncValID,
				PMID.OxyBurningDelayID,
				PMID.OxyCuttingPrepDelayIncValID,
				PMID.OxyCutOffDelayID,
				PMID.OxyCutOffDelayIncValID,
				PMID.OxyPreheatOffDelayID,
				PMID.OxyPreheatOffDelayIncValID,
				PMID.OxyCuttingHeightID,
				PMID.OxyCuttingHeightIncValID,
				PMID.OxyRapidHeightID,
				PMID.OxyRapidHeightIncValID,
				PMID.OxyProbeRadiusID,
				PMID.OxyProbeRadiusIncValID,
				PMID.OxyNozzleHeightID,
				PMID.OxyNozzleHeightIncValID,
				PMID.OxyModeID,
				PMID.OxyRegDelayID,
				PMID.OxyRegDelayIncValID,
				PMID.OxyRegSpeedID,
				PMID.OxyRegSpeedIncValID,
				PMID.PipeDiameterID,
				PMID.PipeDiameterIncValID,
				PMID.OxyCorrectionID,
				PMID.OxyPreheatTimeToCompleteID,
				PMID.OxyPreheatTimeElapsedID,
				PMID.THCSimulationHeightID,
				PMID.THCSimulationFeedID,
				PMID.OxyBtnCuttingFeedMinusID,
				PMID.OxyBtnCuttingFeedPlusID,
				PMID.OxyBtnProbeFeedMinusID,
				PMID.OxyBtnProbeFeedPlusID,
				PMID.OxyBtnFiringSparkPrepDelayMinusID,
				PMID.OxyBtnFiringSparkPrepDelayPlusID,
				PMID.OxyBtnFiringSparkDelayMinusID,
				PMID.OxyBtnFiringSparkDelayPlusID,
				PMID.OxyBtnPreheatPrepDelayMinusID,
				PMID.OxyBtnPreheatPrepDelayPlusID,
				PMID.OxyBtnPreheatDelayMinusID,
				PMID.OxyBtnPreheatDelayPlusID,
				PMID.OxyBtnCuttingPrepDelayMinusID,
				PMID.OxyBtnCuttingPrepDelayPlusID,
				PMID.OxyBtnCutOffDelayMinusID,
				PMID.OxyBtnCutOffDelayPlusID,
				PMID.OxyBtnPreheatOffDelayMinusID,
				PMID.OxyBtnPreheatOffDelayPlusID,
				PMID.OxyBtnCuttingHeightMinusID,
				PMID.OxyBtnCuttingHeightPlusID,
				PMID.OxyBtnRapidHeightMinusID,
				PMID.OxyBtnRapidHeightPlusID,
				PMID.OxyBtnProbeRadiusMinusID,
				PMID.OxyBtnProbeRadiusPlusID,
				PMID.OxyBtnNozzleHeightMinusID,
				PMID.OxyBtnNozzleHeightPlusID,
				PMID.OxyBtnRegDelayMinusID,
				PMID.OxyBtnRegDelayPlusID,
				PMID.OxyBtnRegSpeedMinusID,
				PMID.OxyBtnRegSpeedPlusID,
				PMID.BtnPipeDiameterMinusID,
				PMID.BtnPipeDiameterPlusID,
				PMID.OxyBtnSetTorchID,
				PMID.OxyBtnSetRegUsedID,
				PMID.OxyBtnProbeStartID,
				PMID.OxyBtnSetPreheatID,
				PMID.OxyBtnSetIgniterID,
				PMID.OxyBtnSetKeepPreheatID,
				PMID.OxyBtnSetKeepIgniterID,
				PMID.OxyBtnUpOutputID,
				PMID.OxyBtnDownOutputID,
				PMID.OxyBtnAbortPreheatWithTrainingID,
				PMID.OxyBtnAbortPreheatID,
				PMID.OxyBtnSetManualPreheatModeID,
				PMID.OxyBtnIncreasePreheatTimeID,
				PMID.OxyBtnActiveOutputID,
				PMID.OxyBtnRegUpManualID,
				PMID.OxyBtnRegDownManualID,
				PMID.BtnSetSimulationActiveID,
				PMID.OxyProbeStartHeightId,
				PMID.OxyProbeStartHeightIncValId,
				PMID.OxyBtnProbeStartHeightMinusId,
				PMID.OxyBtnProbeStartHeightPlusId,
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
				PMID.ModelAxisAId
			};
			// The set is wrapped in EventArgs with this module as the sender and raised through
			// the Raise extension method.
			ExtensionMethods.Raise<EventArgs<HashSet<CompositeID>>>(this.PMControlsReady, this, new EventArgs<HashSet<CompositeID>>(moduleControls));
		}

		public event EventHandler<SettingsUpdatedEventArgs> ModuleSettingsUpdated;

		/// <summary>
		/// Raised from RegisterPMControls once per Initialize call, carrying the set of control IDs
		/// the module uses.
		/// </summary>
		public event EventHandler<EventArgs<HashSet<CompositeID>>> PMControlsReady;

		/// <summary>
		/// Created in Initialize and holds the view-model-to-view pairings registered there.
		/// </summary>
		private DataTemplateManager mainTemplateManager;

		/// <summary>
		/// Created in Initialize; no other member here reads it.
		/// </summary>
		private ModuleResources moduleResources;

		/// <summary>
		/// Assigned in Initialize and read again in Deactivate to detach the same SettingsUpdated
		/// handler from the language-change event.
		/// </summary>
		private OxyLocalizationHelper localizationHelper;
	}
}
