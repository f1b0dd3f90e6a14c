using System;
using System.Collections.Generic;
using System.Reflection;
using BrilaDex.GUI.Plasma;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using Xunit;

namespace BrilaDex.Tests.Plasma
{
    /// <summary>
    /// The plasma module's entry class through the calls ModuleManager makes: the id it is accepted by, its type,
    /// and the controls it announces (PMControlsReady, which PmControls subscribes to the controller). Initialize
    /// raises PMControlsReady first, then registers its WPF views, which Mono cannot load: the raise is called alone.
    /// </summary>
    public class PlasmaModuleTests
    {
        [Fact]
        public void ModuleIsAcceptedAsPlasma()
        {
            var module = new Main();

            Guid id;
            Assert.True(Guid.TryParse(module.GetID(), out id) && id != Guid.Empty);
            Assert.Equal(ModuleType.Plasma, module.GetModuleType());
        }

        [Fact]
        public void ControlsOfThePresetsAndTheLicenceAreAnnounced()
        {
            var module = new Main();
            HashSet<CompositeID> announced = null;
            module.PMControlsReady += (s, e) => announced = e.Data;

            typeof(Main).GetMethod("RaisePMControlsReady", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(module, null);

            Assert.Subset(announced, new HashSet<CompositeID>
            {
                PMID.LicenseTypeID, PMID.PlasmaCuttingFeedID, PMID.PlasmaProbeStartHeightId, PMID.PlasmaProbeFeedID,
                PMID.PlasmaPierceHeightID, PMID.PlasmaPierceDelayID, PMID.PlasmaCuttingHeightID, PMID.PlasmaDurationArcTransferID,
                PMID.PlasmaRapidHeightID, PMID.PlasmaProbeRadiusID, PMID.PlasmaNozzleHeightID, PMID.PlasmaVoltageDesiredID,
                PMID.PlasmaVoltageExcessID, PMID.PlasmaVoltageDividerID, PMID.PlasmaRegulationDelayID, PMID.PlasmaRegulationSpeedID,
                PMID.PlasmaSmartBurnHeightID, PMID.PlasmaRegulationSpeedMinID, PMID.PipeDiameterID, PMID.PlasmaArcSlowdownRadiusId,
                PMID.PlasmaArcSlowdownPercentId
            });
        }
    }
}
