namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Class used to provide the main control IDs.
    /// </summary>
    public sealed partial class PmControls
    {
        #region Plasma control panel

        #region Get Plasma buttons

        /// <summary>
        /// Return the Plasma button Rapid height increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnRapidHeightMinusID
        {
            // NoInlining keeps the JIT from folding this getter into its callers, so every read
            // runs this method and fetches the current PMID member. All getters in this class
            // carry the attribute, and a new getter added here should carry it too.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRapidHeightMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Rapid height increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnRapidHeightPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRapidHeightPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Probe radius increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnProbeRadiusMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnProbeRadiusMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Probe radius increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnProbeRadiusPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnProbeRadiusPlusID;}
        }
        
        /// <summary>
        /// Return the Plasma button Nozzle height increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnNozzleHeightMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnNozzleHeightMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Nozzle height increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnNozzleHeightPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnNozzleHeightPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Duration arc transfer increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnDurationArcTransferMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnDurationArcTransferMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Duration arc transfer increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnDurationArcTransferPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnDurationArcTransferPlusID;}
        }

        /// <summary>
        /// Return the Plasma Probe start height increment cmd to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnProbeStartHeightMinusID
        {
            // The property name ends in "ID", but the PMID member it reads ends in "Id". A rename
            // on either side has to keep this pairing by hand.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnProbeStartHeightMinusId;}
        }

        /// <summary>
        /// Return the Plasma Probe start height increment cmd to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnProbeStartHeightPlusID
        {
            // Same casing split as the Minus getter above. The property ends in "ID" and the PMID
            // member ends in "Id".
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnProbeStartHeightPlusId;}
        }

        /// <summary>
        /// Return the Plasma button Voltage desired increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageDesiredMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageDesiredMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Voltage desired increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageDesiredPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageDesiredPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Voltage excess increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageExcessMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageExcessMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Voltage excess increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageExcessPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageExcessPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Voltage divider increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageDividerMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageDividerMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Voltage divider increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnVoltageDividerPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageDividerPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation delay increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationDelayMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation delay increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationDelayPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation speed increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationSpeedMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationSpeedMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation speed increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationSpeedPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationSpeedPlusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation speed min increment to decrease by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationSpeedMinMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationSpeedMinMinusID;}
        }

        /// <summary>
        /// Return the Plasma button Regulation speed min increment to increase by the selected value
        /// </summary>
        internal static object PlasmaBtnRegulationSpeedMinPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnRegulationSpeedMinPlusID;}
        }

        /// <summary>
        /// Return the Plasma SetTorch cmd button id
        /// </summary>
        internal static object PlasmaBtnSetTorchID
        {
            // This and the following command ids have no Minus/Plus pair. Each one maps one button
            // to one PMID member.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnSetTorchID;}
        }

        /// <summary>
        /// Return the Plasma SetArcOkUsed cmd button id
        /// </summary>
        internal static object PlasmaBtnSetArcOkUsedID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnSetArcOkUsedID;}
        }

        /// <summary>
        /// Return the Plasma SetRegulationUsed cmd button id
        /// </summary>
        internal static object PlasmaBtnSetRegulationUsedID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnSetRegulationUsedID;}
        }

        /// <summary>
        /// Return the Plasma Probe button id
        /// </summary>
        internal static object PlasmaBtnProbeStartID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnProbeStartID;}
        }

        /// <summary>
        /// Return the Plasma voltage auto capture button id
        /// </summary>
        internal static object PlasmaBtnVoltageAutoCaptureID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnVoltageAutoCaptureID;}
        }

        /// <summary>
        /// Return the Plasma Move Torch up command
        /// </summary>
        internal static object PlasmaBtnMoveTorchUpID
        {
            // Up and down are two separate ids, not one id with a direction. A handler has to
            // match both to cover torch movement.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnMoveTorchUpID;}
        }

        /// <summary>
        /// Return the Plasma Move Torch down command
        /// </summary>
        internal static object PlasmaBtnMoveTorchDownID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnMoveTorchDownID;}
        }

        /// <summary>
        /// Return the Plasma bArcSlowdownRadiusMinus id
        /// </summary>
        internal static object PlasmaBtnArcSlowdownRadiusMinusId
        {
            // From here the properties use the "Id" casing, the same as their PMID members, unlike
            // the "ID" getters above.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnArcSlowdownRadiusMinusId;}
        }

        /// <summary>
        /// Return the Plasma bArcSlowdownRadiusPlus id
        /// </summary>
        internal static object PlasmaBtnArcSlowdownRadiusPlusId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnArcSlowdownRadiusPlusId;}
        }

        /// <summary>
        /// Return the Plasma bArcSlowdownPercentMinus id
        /// </summary>
        internal static object PlasmaBtnArcSlowdownPercentMinusId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnArcSlowdownPercentMinusId;}
        }

        /// <summary>
        /// Return the Plasma bArcSlowdownPercentPlus id
        /// </summary>
        internal static object PlasmaBtnArcSlowdownPercentPlusId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaBtnArcSlowdownPercentPlusId;}
        }

        #endregion Get Plasma buttons


        #region Get Plasma Led Id vars

        /// <summary>
        /// Return the Plasma THC move enable id for the LED
        /// </summary>
        internal static object PlasmaLedTHCMoveEnable
        {
            // The LED getters return ids only. The on or off state of each LED is not read or kept
            // in this class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCMoveEnable;}
        }

        /// <summary>
        /// Return the Plasma THC reg enable id for the LED
        /// </summary>
        internal static object PlasmaLedTHCRegEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCRegEnable;}
        }

        /// <summary>
        /// Return the Plasma THC torch on id for the LED
        /// </summary>
        internal static object PlasmaLedTHCTorchOn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCTorchOn;}
        }

        /// <summary>
        /// Return the Plasma THC arc ok id for the LED
        /// </summary>
        internal static object PlasmaLedTHCArcOk
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCArcOk;}
        }

        /// <summary>
        /// Return the Plasma THC up state id for the LED
        /// </summary>
        internal static object PlasmaLedTHCUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCUp;}
        }

        /// <summary>
        /// Return the Plasma THC down state id for the LED
        /// </summary>
        internal static object PlasmaLedTHCDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCDown;}
        }

        /// <summary>
        /// Return the Plasma THC pierced state id for the LED
        /// </summary>
        internal static object PlasmaLedTHCPierced
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCPierced;}
        }

        /// <summary>
        /// Return the Plasma THC online id for the LED
        /// </summary>
        internal static object PlasmaLedTHCOnline
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCOnline;}
        }

        /// <summary>
        /// Return the Plasma THC plcm online id for the LED
        /// </summary>
        internal static object PlasmaLedTHCPLCMOnline
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCPLCMOnline;}
        }

        /// <summary>
        /// Return the Plasma THC voltage auto snap enable id for the LED
        /// </summary>
        internal static object PlasmaLedTHCVoltageAutoSnapEnable 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedTHCVoltageAutoSnapEnable;}
        }

        /// <summary>
        /// Plasma THC feed locked LED
        /// </summary>
        internal static object PlasmaLedThcLockedFeedId
        {
            // The four locked LEDs and the regulation locked LED below are separate ids. Each lock
            // state needs its own lookup.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcLockedFeedId;}
        }

        /// <summary>
        /// Plasma THC voltage locked LED
        /// </summary>
        internal static object PlasmaLedThcLockedVoltageId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcLockedVoltageId;}
        }

        /// <summary>
        /// Plasma THC code locked LED
        /// </summary>
        internal static object PlasmaLedThcLockedCodeId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcLockedCodeId;}
        }

        /// <summary>
        /// Plasma THC limits locked LED
        /// </summary>
        internal static object PlasmaLedThcLockedLimitsId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcLockedLimitsId;}
        }

        /// <summary>
        /// Plasma THC regulation locked LED
        /// </summary>
        internal static object PlasmaLedThcLockedRegId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcLockedRegId;}
        }


        /// <summary>
        /// Plasma THC regulation delay id for the LED
        /// </summary>
        internal static object PlasmaLedThcRegDelayId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaLedThcRegDelayId;}
        }

        #endregion Get Plasma Led Id vars

        #region Get Plasma Vals text box ids

        /// <summary>
        /// Return the Plasma cutting feed text id
        /// </summary>
        internal static object PlasmaCuttingFeedID
        {
            // Each value id in this region has a matching IncVal id for its increment field. Most
            // values also have a Minus/Plus button pair above, and all three ids should stay in
            // step when a value is added or removed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaCuttingFeedID;}
        }

        /// <summary>
        /// Return the Plasma cutting feed text increment id
        /// </summary>
        internal static object PlasmaCuttingFeedIncValID
        {
            // This IncVal id is separate from the cutting feed value id, so the increment and the
            // value are looked up independently.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaCuttingFeedIncValID;}
        }

        /// <summary>
        /// Return the Plasma Probe Feed text id
        /// </summary>
        internal static object PlasmaProbeFeedID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeFeedID;}
        }

        /// <summary>
        /// Return the Plasma Probe Feed text increment id
        /// </summary>
        internal static object PlasmaProbeFeedIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeFeedIncValID;}
        }

        /// <summary>
        /// Return the Plasma Pierce Height text id
        /// </summary>
        internal static object PlasmaPierceHeightID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaPierceHeightID;}
        }

        /// <summary>
        /// Return the Plasma Pierce Height text increment id
        /// </summary>
        internal static object PlasmaPierceHeightIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaPierceHeightIncValID;}
        }

        /// <summary>
        /// Return the Plasma Pierce Delay text id
        /// </summary>
        internal static object PlasmaPierceDelayID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaPierceDelayID;}
        }

        /// <summary>
        /// Return the Plasma Pierce Delay Increment text id
        /// </summary>
        internal static object PlasmaPierceDelayIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaPierceDelayIncValID;}
        }

        /// <summary>
        /// Return the Plasma cutting height text id
        /// </summary>
        internal static object PlasmaCuttingHeightID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaCuttingHeightID;}
        }

        /// <summary>
        /// Return the Plasma cutting height text increment id
        /// </summary>
        internal static object PlasmaCuttingHeightIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaCuttingHeightIncValID;}
        }

        /// <summary>
        /// Return the Plasma smart burn height text id
        /// </summary>
        internal static object PlasmaSmartBurnHeightID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaSmartBurnHeightID;}
        }

        /// <summary>
        /// Return the Plasma smart burn height text increment id
        /// </summary>
        internal static object PlasmaSmartBurnHeightIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaSmartBurnHeightIncValID;}
        }

        /// <summary>
        /// Return the Plasma rapid height text id
        /// </summary>
        internal static object PlasmaRapidHeightID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRapidHeightID;}
        }

        /// <summary>
        /// Return the Plasma rapid height text increment id
        /// </summary>
        internal static object PlasmaRapidHeightIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRapidHeightIncValID;}
        }

        /// <summary>
        /// Return the Plasma probe radius text id
        /// </summary>
        internal static object PlasmaProbeRadiusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeRadiusID;}
        }

        /// <summary>
        /// Return the Plasma probe Radius text increment id
        /// </summary>
        internal static object PlasmaProbeRadiusIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeRadiusIncValID;}
        }

        /// <summary>
        /// Return the Plasma nozzle height text id
        /// </summary>
        internal static object PlasmaNozzleHeightID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaNozzleHeightID;}
        }

        /// <summary>
        /// Return the Plasma nozzle height text increment id
        /// </summary>
        internal static object PlasmaNozzleHeightIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaNozzleHeightIncValID;}
        }

        /// <summary>
        /// Return the Plasma duration arc transfer text id
        /// </summary>
        internal static object PlasmaDurationArcTransferID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaDurationArcTransferID;}
        }

        /// <summary>
        /// Return the Plasma duration arc transfer text increment id
        /// </summary>
        internal static object PlasmaDurationArcTransferIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaDurationArcTransferIncValID;}
        }

        /// <summary>
        /// Return the Plasma probe start height text id
        /// </summary>
        internal static object PlasmaProbeStartHeightId
        {
            // This getter uses "Id" casing, matching its PMID member, while the Minus/Plus buttons
            // for the same value use "ID" property names over "Id" PMID members.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeStartHeightId;}
        }

        /// <summary>
        /// Return the Plasma probe start height text increment id
        /// </summary>
        internal static object PlasmaProbeStartHeightIncValId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaProbeStartHeightIncValId;}
        }

        /// <summary>
        /// Return the Plasma voltage desired text id
        /// </summary>
        internal static object PlasmaVoltageDesiredID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageDesiredID;}
        }

        /// <summary>
        /// Return the Plasma voltage desired text increment id
        /// </summary>
        internal static object PlasmaVoltageDesiredIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageDesiredIncValID;}
        }

        /// <summary>
        /// Return the Plasma voltage excess text id
        /// </summary>
        internal static object PlasmaVoltageExcessID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageExcessID;}
        }

        /// <summary>
        /// Return the Plasma voltage excess text increment id
        /// </summary>
        internal static object PlasmaVoltageExcessIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageExcessIncValID;}
        }

        /// <summary>
        /// Return the Plasma voltage divider text id
        /// </summary>
        internal static object PlasmaVoltageDividerID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageDividerID;}
        }

        /// <summary>
        /// Return the Plasma voltage divider text increment id
        /// </summary>
        internal static object PlasmaVoltageDividerIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageDividerIncValID;}
        }

        /// <summary>
        /// Return the Plasma regulation delay text id
        /// </summary>
        internal static object PlasmaRegulationDelayID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationDelayID;}
        }

        /// <summary>
        /// Return the Plasma regulation delay text increment id
        /// </summary>
        internal static object PlasmaRegulationDelayIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationDelayIncValID;}
        }

        /// <summary>
        /// Return the Plasma regulation speed text id
        /// </summary>
        internal static object PlasmaRegulationSpeedID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationSpeedID;}
        }

        /// <summary>
        /// Return the Plasma regulation speed increment text id
        /// </summary>
        internal static object PlasmaRegulationSpeedIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationSpeedIncValID;}
        }

        /// <summary>
        /// Return the Plasma regulation speed min text id
        /// </summary>
        internal static object PlasmaRegulationSpeedMinID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationSpeedMinID;}
        }

        /// <summary>
        /// Return the Plasma regulation speed min increment text id
        /// </summary>
        internal static object PlasmaRegulationSpeedMinIncValID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaRegulationSpeedMinIncValID;}
        }

        /// <summary>
        /// Return the Plasma arc slowdown radius text id
        /// </summary>
        internal static object PlasmaArcSlowdownRadiusId
        {
            // The arc slowdown ids are listed as both values first, then both increments, unlike
            // the value and increment pairs above. Their order in the class does not affect the
            // ids returned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaArcSlowdownRadiusId;}
        }

        /// <summary>
        /// Return the Plasma arc slowdown percent text id
        /// </summary>
        internal static object PlasmaArcSlowdownPercentId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaArcSlowdownPercentId;}
        }

        /// <summary>
        /// Return the Plasma arc slowdown radius increment text id
        /// </summary>
        internal static object PlasmaArcSlowdownRadiusIncValId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaArcSlowdownRadiusIncValId;}
        }

        /// <summary>
        /// Return the Plasma arc slowdown percent increment text id
        /// </summary>
        internal static object PlasmaArcSlowdownPercentIncValId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaArcSlowdownPercentIncValId;}
        }

        #endregion Get Plasma Vals text box ids

        #region Get Plasma THC widget text labels
        /// <summary>
        /// Return the Plasma current voltage id
        /// </summary>
        internal static object PlasmaVoltageCurrentID
        {
            // The ids in this region name display widgets rather than inputs. The ids themselves
            // carry no value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageCurrentID;}
        }

        /// <summary>
        /// Return the Plasma raw voltage current id
        /// </summary>
        internal static object PlasmaVoltageCurrentRawID
        {
            // The raw reading has its own id, separate from the current voltage id above.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaVoltageCurrentRawID;}
        }

        /// <summary>
        /// Return the Plasma THC correction id
        /// </summary>
        internal static object PlasmaTHCZCorrectionID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaTHCZCorrectionID;}
        }

        /// <summary>
        /// Return the Plasma THC simulation Height id
        /// </summary>
        internal static object THCSimulationHeightID
        {
            // Unlike its neighbours, this name has no Plasma prefix. That matches the PMID member
            // it reads.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.THCSimulationHeightID;}
        }

        /// <summary>
        /// Return the Plasma THC simulation Feed id
        /// </summary>
        internal static object THCSimulationFeedID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.THCSimulationFeedID;}
        }

        /// <summary>
        /// Return the Plasma dev thc conn state id
        /// </summary>
        internal static object DevTHCConnStateID
        {
            // Also unprefixed, matching PMID.DevTHCConnStateID.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.DevTHCConnStateID;}
        }

        /// <summary>
        /// Return the Plasma devices conn list id
        /// </summary>
        internal static object PlasmaTHCAllDevicesID
        {
            // The list of all devices and the selected device below are two ids. Code that fills
            // the list and code that reads the choice look them up separately.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaTHCAllDevicesID;}
        }

        /// <summary>
        /// Return the Plasma devices selected item list id
        /// </summary>
        internal static object PlasmaTHCSelectedDeviceID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaTHCSelectedDeviceID;}
        }

        /// <summary>
        /// Return the Plasma network connection settings
        /// </summary>
        internal static object PlasmaDevTHCNetworkSettingsID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.PlasmaDevTHCNetworkSettingsID;}
        }

        #endregion Get Plasma THC widget text labels

        #endregion Plasma control panel


        #region OxyFuel control panel

        #region Get OxyFuel Buttons

        /// <summary>
        /// Return the cutting feed speed increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnCuttingFeedMinusID
        {
            // The OxyFuel getters read their own Oxy-prefixed PMID members and never the Plasma
            // ones, even where a control has the same role in both panels. For example,
            // OxyBtnRapidHeightMinusID reads a different member than PlasmaBtnRapidHeightMinusID.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingFeedMinusID;}
        }

        /// <summary>
        /// Return the cutting feed speed increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnCuttingFeedPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingFeedPlusID;}
        }

        /// <summary>
        /// Return the probe feed speed increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnProbeFeedMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnProbeFeedMinusID;}
        }

        /// <summary>
        /// Return the probe feed speed increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnProbeFeedPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnProbeFeedPlusID;}
        }

        /// <summary>
        /// Return the firing spark prep delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnFiringSparkPrepDelayMinusID
        {
            // The prep delay and the plain delay for the firing spark are separate button pairs.
            // The same split holds for preheat further down.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnFiringSparkPrepDelayMinusID;}
        }

        /// <summary>
        /// Return the firing spark prep delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnFiringSparkPrepDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnFiringSparkPrepDelayPlusID;}
        }

        /// <summary>
        /// Return the firing spark delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnFiringSparkDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnFiringSparkDelayMinusID;}
        }

        /// <summary>
        /// Return the firing spark delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnFiringSparkDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnFiringSparkDelayPlusID;}
        }

        /// <summary>
        /// Return the preheat prep delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnPreheatPrepDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatPrepDelayMinusID;}
        }

        /// <summary>
        /// Return the preheat prep delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnPreheatPrepDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatPrepDelayPlusID;}
        }

        /// <summary>
        /// Return the preheat delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnPreheatDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatDelayMinusID;}
        }

        /// <summary>
        /// Return the preheat delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnPreheatDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatDelayPlusID;}
        }

        /// <summary>
        /// Return the cutting prep delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnCuttingPrepDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingPrepDelayMinusID;}
        }

        /// <summary>
        /// Return the cutting prep delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnCuttingPrepDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingPrepDelayPlusID;}
        }

        /// <summary>
        /// Return the cut off delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnCutOffDelayMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCutOffDelayMinusID;}
        }

        /// <summary>
        /// Return the cut off delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnCutOffDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCutOffDelayPlusID;}
        }

        /// <summary>
        /// Return the preheat off delay increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnPreheatOffDelayMinusID
        {
            // Preheat off delay has its own pair, apart from preheat delay and preheat prep delay.
            // There are three preheat-related pairs in all.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatOffDelayMinusID;}
        }

        /// <summary>
        /// Return the preheat off delay increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnPreheatOffDelayPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnPreheatOffDelayPlusID;}
        }
        /// <summary>
        /// Return the cutting height increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnCuttingHeightMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingHeightMinusID;}
        }

        /// <summary>
        /// Return the cutting height increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnCuttingHeightPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnCuttingHeightPlusID;}
        }

        /// <summary>
        /// Return the rapid height increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnRapidHeightMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnRapidHeightMinusID;}
        }

        /// <summary>
        /// Return the rapid height increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnRapidHeightPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnRapidHeightPlusID;}
        }
        
        /// <summary>
        /// Return the probe radius increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnProbeRadiusMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnProbeRadiusMinusID;}
        }

        /// <summary>
        /// Return the probe radius increment to increase by the selected value
        /// </summary>
        internal static object OxyBtnProbeRadiusPlusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnProbeRadiusPlusID;}
        }
        
        /// <summary>
        /// Return the Nozzle height increment to decrease by the selected value
        /// </summary>
        internal static object OxyBtnNozzleHeightMinusID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return BrilaDex.GUI.Shared.Models.PMID.OxyBtnNozzleHeightMinusID;}
        }
        
        #endregion Get OxyFuel Buttons

        #endregion OxyFuel control panel
    }
}
