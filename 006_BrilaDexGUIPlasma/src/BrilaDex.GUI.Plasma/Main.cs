/*
 * Plugs a plasma-machine module into the host through IModule, in three phases the host calls in
 * order. Initialize announces the module's control IDs through PMControlsReady, forces
 * PlasmaViewModelLocator's static setup, maps view-model types to view types, and applies the
 * current thread's cultures. Execute resolves view models from the SimpleIoc container, which the
 * locator setup is expected to have filled, and wires them to license and settings events and to
 * the MainCore control-action and controls-updated channels. Deactivate detaches the two event
 * handlers and then unregisters the view models. The container instances are the shared state
 * across all three phases.
 */
namespace BrilaDex.GUI.Plasma
{
    using System;
    using BrilaDex.GUI;
    using BrilaDex.GUI.Abstract;
    using BrilaDex.GUI.Helpers;
    using System.Windows;
    using System.Collections.Generic;
    using System.Threading;
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.GUI.ViewModels;
    using BrilaDex.GUI.Plasma.ViewModels;
    using BrilaDex.GUI.Plasma.Localization;
    using BrilaDex.GUI.Plasma.Licensing;
    using BrilaDex.GUI.Plasma.Views;
    using BrilaDex.GUI.Shared.Helpers;
    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Models;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Модуль плазменного станка.
    /// </summary>
    public class Main : IModule
    {
        #region Переменные и константы

        /// <summary>
        /// Менеджер шаблонов.
        /// </summary>
        private DataTemplateManager m_Manager;

        /// <summary>
        /// Произошло готовность обработки элемента управления.
        /// </summary>
        public event EventHandler<EventArgs<HashSet<CompositeID>>> PMControlsReady;

        /// <summary>
        /// Обновлени настроек модуля
        /// </summary>
        public event EventHandler<SettingsUpdatedEventArgs> ModuleSettingsUpdated;

        #endregion

        #region Методы IModule

        /// <summary>
        /// Инициализация.
        /// </summary>
        public void Initialize()
        {
            // Raised first and synchronously, before any view or culture setup, so only handlers
            // attached to PMControlsReady before Initialize is called receive the ID set. A second
            // call to Initialize would raise the event again with a freshly built set.
            RaisePMControlsReady();

            // the view models the module registers (PlasmaViewModelLocator) are looked up by Execute and the views
            RuntimeHelpers.RunClassConstructor(typeof(PlasmaViewModelLocator).TypeHandle);

            // A new manager is created on every Initialize call and replaces any earlier one in
            // m_Manager. Each registration pairs a view-model type with the view type that
            // displays it.
            m_Manager = new DataTemplateManager();
            m_Manager.RegisterDataTemplate(typeof(PlasmaSettingsViewModel), typeof(tabSettingsPlasmaView));
            m_Manager.RegisterDataTemplate(typeof(MoveParamsViewModel), typeof(mMoveParamsView));
            m_Manager.RegisterDataTemplate(typeof(RegulationParamsViewModel), typeof(mRegParamsView));
            // ConfigurationDataViewModel uses the same view type as PlasmaSettingsViewModel, so
            // both are shown with tabSettingsPlasmaView.
            m_Manager.RegisterDataTemplate(typeof(ConfigurationDataViewModel), typeof(tabSettingsPlasmaView));
            // The shared MainWindowViewModel type is mapped here, not PlasmaMainWindowViewModel,
            // which Execute registers with MainCore. Changing one does not change the other.
            m_Manager.RegisterDataTemplate(typeof(MainWindowViewModel), typeof(PlasmaMainView));

            // Установка языка модуля.
            new CultureInitializer().Apply(Thread.CurrentThread.CurrentCulture);

            // Two different cultures are applied. The module's CultureInitializer gets the
            // thread's formatting culture (CurrentCulture), while the container's
            // LocalizationManager gets the UI culture (CurrentUICulture). The two can differ, for
            // example a German number format with an English UI.
            SimpleIoc.Default.GetInstance<LocalizationManager>().SetApplicationCulture(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Выполнение операций в плагине, которые могут быть выполнены во время работы с другими плагинами.
        /// </summary>
        public void Execute(object[] args)
        {
            // Deactivate detaches this handler by calling the same getter a second time. The
            // removal only takes effect if that second call returns a delegate equal to the one
            // attached here, meaning the same target and method. Because this line runs before the
            // MainCore check, the handler stays attached even when Execute returns early, and each
            // extra Execute call attaches one more copy.
            SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>().LicenseTypeChanged += LicenseTypeHandlers.GetInstance().GetLicenseTypeChangedHandler();

            // Settings applied through ConfigurationDataViewModel are forwarded to
            // PlasmaSettingsViewModel's handler. The method-group delegate built here equals the
            // one built in Deactivate only while the container keeps returning the same
            // PlasmaSettingsViewModel instance.
            SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsApplying += SimpleIoc.Default.GetInstance<PlasmaSettingsViewModel>().SettingsApplyingEventHandler;

            var mainCore = MainCore.Instance;

            // With no MainCore instance, the two subscriptions above remain in place, but none of
            // the view models below is registered with the core.
            if (mainCore == null)
            {
                return;
            }

            // The five view models registered here as control-action publishers are the same five
            // registered below as controls-updated subscribers. A view model added to one list
            // usually needs a matching entry in the other to both send actions and receive
            // updates.
            mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PlasmaMainWindowViewModel>());

            mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<MoveParamsViewModel>());

            mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<RegulationParamsViewModel>());

            mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<WorkingProcessViewModel>());

            mainCore.RegisterControlActionEventPublisher(SimpleIoc.Default.GetInstance<PlasmaSettingsViewModel>());

            // The subscriber registrations come after all the publisher registrations. Each view
            // model is fetched from the container again, which returns the instance already
            // registered above as long as the container keeps a single instance per type.
            mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PlasmaMainWindowViewModel>());

            mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<MoveParamsViewModel>());

            mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<RegulationParamsViewModel>());

            mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<WorkingProcessViewModel>());

            mainCore.RegisterControlsUpdatedEventSubscriber(SimpleIoc.Default.GetInstance<PlasmaSettingsViewModel>());
        }

        /// <summary>
        /// Деативация.
        /// </summary>
        public void Deactivate()
        {
            // This mirrors the attach in Execute. If the getter produces a different delegate this
            // time, the -= finds no match and leaves the original handler attached without raising
            // an error.
            SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>().LicenseTypeChanged -= LicenseTypeHandlers.GetInstance().GetLicenseTypeChangedHandler();

            // The container is asked for the same two view models used in Execute, so the handler
            // is removed from the instance it was added to.
            SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsApplying -= SimpleIoc.Default.GetInstance<PlasmaSettingsViewModel>().SettingsApplyingEventHandler;

            // This runs last because the two detach lines above still resolve their view models
            // from the container. Unregistering first would leave those lookups without the
            // instances that hold the handlers.
            PlasmaViewModelLocator.UnregisterVeiwModels();
        }

        /// <summary>
        /// Оповещение о готовности элементов управления модуля.
        /// </summary>
        private void RaisePMControlsReady()
        {
            // The set names every control ID the module handles. Entries are grouped by topic:
            // time and G-code, axis coordinates, zero and home buttons, homing indicators, machine
            // start and stop, jog, probing, feed rates, offsets and soft limits, server and device
            // status, and torch-height indicators and locks. The tail of the list holds the
            // cutting parameters, each with its increment value and minus/plus buttons, followed
            // by alignment, half-axis and model-axis IDs. A HashSet is used, so an ID listed
            // twice, or two IDs that compare equal, occupy one entry. To add a control, add its ID
            // here, otherwise it is absent from the announced set.
            var list = new HashSet<CompositeID>()
            {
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
                PMID.JogBAnalogID,
                PMID.JogCAnalogID,
                PMID.JogUAnalogID,
                PMID.JogVAnalogID,
                PMID.JogWAnalogID,
                PMID.JogStepID,

                PMID.BtnProbeXMinusID,
                PMID.BtnProbeYMinusID,
                PMID.BtnProbeXPlusID,
                PMID.BtnProbeYPlusID,
                PMID.BtnProbeZID,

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

                PMID.PlasmaLedTHCMoveEnable,
                PMID.PlasmaLedTHCRegEnable,
                PMID.PlasmaLedTHCTorchOn,
                PMID.PlasmaLedTHCArcOk,
                PMID.PlasmaLedTHCUp,
                PMID.PlasmaLedTHCDown,
                PMID.PlasmaLedTHCPierced,
                PMID.PlasmaLedTHCOnline,
                PMID.PlasmaLedTHCPLCMOnline,
                PMID.PlasmaLedTHCVoltageAutoSnapEnable,

                PMID.PlasmaLedThcLockedFeedId,
                PMID.PlasmaLedThcLockedVoltageId,
                PMID.PlasmaLedThcLockedCodeId,
                PMID.PlasmaLedThcLockedLimitsId,
                PMID.PlasmaLedThcLockedRegId,

                PMID.PlasmaTHCAllDevicesID,
                PMID.PlasmaTHCSelectedDeviceID,
                PMID.PlasmaDevTHCNetworkSettingsID,

                PMID.CurrentModuleTypeID,
                PMID.DevTHCConnStateID,

                PMID.PlasmaVoltageCurrentID,
                PMID.PlasmaVoltageCurrentRawID,
                PMID.PlasmaTHCZCorrectionID,
                PMID.THCSimulationHeightID,
                PMID.THCSimulationFeedID,

                PMID.PlasmaCuttingFeedID,
                PMID.PlasmaCuttingFeedIncValID,
                PMID.PlasmaProbeFeedID,
                PMID.PlasmaProbeFeedIncValID,
                PMID.PlasmaPierceHeightID,
                PMID.PlasmaPierceHeightIncValID,
                PMID.PlasmaPierceDelayID,
                PMID.PlasmaPierceDelayIncValID,
                PMID.PlasmaCuttingHeightID,
                PMID.PlasmaCuttingHeightIncValID,
                PMID.PlasmaSmartBurnHeightID,
                PMID.PlasmaSmartBurnHeightIncValID,
                PMID.PlasmaRapidHeightID,
                PMID.PlasmaRapidHeightIncValID,
                PMID.PlasmaProbeRadiusID,
                PMID.PlasmaProbeRadiusIncValID,
                PMID.PlasmaNozzleHeightID,
                PMID.PlasmaNozzleHeightIncValID,
                PMID.PlasmaDurationArcTransferID,
                PMID.PlasmaDurationArcTransferIncValID,
                PMID.PlasmaVoltageDesiredID,
                PMID.PlasmaVoltageDesiredIncValID,
                PMID.PlasmaVoltageExcessID,
                PMID.PlasmaVoltageExcessIncValID,
                PMID.PlasmaVoltageDividerID,
                PMID.PlasmaVoltageDividerIncValID,
                PMID.PlasmaRegulationDelayID,
                PMID.PlasmaRegulationDelayIncValID,
                PMID.PlasmaRegulationSpeedID,
                PMID.PlasmaRegulationSpeedIncValID,
                PMID.PlasmaRegulationSpeedMinID,
                PMID.PlasmaRegulationSpeedMinIncValID,
                PMID.PipeDiameterID,
                PMID.PipeDiameterIncValID,

                PMID.PlasmaArcSlowdownRadiusId,
                PMID.PlasmaArcSlowdownPercentId,
                PMID.PlasmaArcSlowdownRadiusIncValId,
                PMID.PlasmaArcSlowdownPercentIncValId,

                PMID.TokenPinStatesID,

                PMID.PlasmaBtnCuttingFeedMinusID,
                PMID.PlasmaBtnCuttingFeedPlusID,
                PMID.PlasmaBtnProbeFeedMinusID,
                PMID.PlasmaBtnProbeFeedPlusID,
                PMID.PlasmaBtnPierceHeightMinusID,
                PMID.PlasmaBtnPierceHeightPlusID,
                PMID.PlasmaBtnPierceDelayMinusID,
                PMID.PlasmaBtnPierceDelayPlusID,
                PMID.PlasmaBtnCuttingHeightMinusID,
                PMID.PlasmaBtnCuttingHeightPlusID,
                PMID.PlasmaBtnSmartBurnHeightMinusID,
                PMID.PlasmaBtnSmartBurnHeightPlusID,
                PMID.PlasmaBtnRapidHeightMinusID,
                PMID.PlasmaBtnRapidHeightPlusID,
                PMID.PlasmaBtnProbeRadiusMinusID,
                PMID.PlasmaBtnProbeRadiusPlusID,
                PMID.PlasmaBtnNozzleHeightMinusID,
                PMID.PlasmaBtnNozzleHeightPlusID,
                PMID.PlasmaBtnDurationArcTransferMinusID,
                PMID.PlasmaBtnDurationArcTransferPlusID,
                PMID.PlasmaBtnVoltageDesiredMinusID,
                PMID.PlasmaBtnVoltageDesiredPlusID,
                PMID.PlasmaBtnVoltageExcessMinusID,
                PMID.PlasmaBtnVoltageExcessPlusID,
                PMID.PlasmaBtnVoltageDividerMinusID,
                PMID.PlasmaBtnVoltageDividerPlusID,
                PMID.PlasmaBtnRegulationDelayMinusID,
                PMID.PlasmaBtnRegulationDelayPlusID,
                PMID.PlasmaBtnRegulationSpeedMinusID,
                PMID.PlasmaBtnRegulationSpeedPlusID,
                PMID.PlasmaBtnRegulationSpeedMinMinusID,
                PMID.PlasmaBtnRegulationSpeedMinPlusID,
                PMID.BtnPipeDiameterMinusID,
                PMID.BtnPipeDiameterPlusID,

                PMID.PlasmaBtnArcSlowdownRadiusMinusId,
                PMID.PlasmaBtnArcSlowdownRadiusPlusId,
                PMID.PlasmaBtnArcSlowdownPercentMinusId,
                PMID.PlasmaBtnArcSlowdownPercentPlusId,
                PMID.PlasmaBtnSetTorchID,
                PMID.PlasmaBtnSetArcOkUsedID,
                PMID.PlasmaBtnSetRegulationUsedID,
                PMID.PlasmaBtnProbeStartID,
                PMID.PlasmaBtnVoltageAutoCaptureID,
                PMID.PlasmaBtnMoveTorchUpID,
                PMID.PlasmaBtnMoveTorchDownID,
                PMID.BtnSetSimulationActiveID,

                PMID.PlasmaProbeStartHeightId,
                PMID.PlasmaProbeStartHeightIncValId,
                PMID.PlasmaBtnProbeStartHeightMinusId,
                PMID.PlasmaBtnProbeStartHeightPlusId,

                PMID.BtnSetDefaultDeviceConfigId,
                PMID.BtnSetSimulationMarkingId,

                PMID.BtnFirstAlignmentPositionId,
                PMID.BtnSecondAlignmentPositionId,
                PMID.BtnClearAlignmentId,
                PMID.AxisXandYRotationId,

                PMID.ChangeDeviceNameId,
                PMID.FeedRateFromGcodeId,
                PMID.BtnHalfXId,
                PMID.BtnHalfYId,
                PMID.BtnHalfZId,
                PMID.BtnHalfAId,

                PMID.BtnSafeZId,
                PMID.ModelAxisXId,
                PMID.ModelAxisYId,
                PMID.ModelAxisZId,
                PMID.ModelAxisAId,

                PMID.RRCurPercentID,
                PMID.PlasmaLedThcRegDelayId,
            };

            // The event is raised with this module as the sender. Every handler receives the same
            // HashSet instance, so a handler that changes the set affects what later handlers see.
            PMControlsReady.Raise<EventArgs<HashSet<CompositeID>>>(this, new EventArgs<HashSet<CompositeID>>(list));

            return;
        }

        /// <summary>
        /// Получение типа мобуля.
        /// </summary>
        public ModuleType GetModuleType()
        {
            // The value is constant, so it is the same before Initialize, after Deactivate and on
            // every call.
            return ModuleType.Plasma;
        }

        /// <summary>
        /// Получение уникального идентификатора модуля.
        /// </summary>
        public string GetID()
        {
            // The identifier is read from a Resources property rather than written as a literal,
            // so it comes from whatever value the resource class supplies for that key.
            return Resources.lr_Module_BrilaDex_GUI_Plasma;
        }
        #endregion

        /// <summary>
        /// Оповещение об обновлении настроек модуля.
        /// </summary>
        internal void RaiseModuleSettingsUpdated(SettingsUpdatedEventArgs e)
        {
            // The delegate is read once and the call is skipped when no handler is attached.
            // Because the method is internal, only code in this assembly can raise
            // ModuleSettingsUpdated, and it supplies the event arguments itself.
            this.ModuleSettingsUpdated?.Invoke(this, e);
        }
    }
}
