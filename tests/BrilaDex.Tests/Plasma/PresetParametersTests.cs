using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrilaDex.GUI.Core;
using BrilaDex.GUI;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.ViewModels;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Plasma
{
    /// <summary>
    /// A selected preset's values, written into the move and regulation parameters view models as
    /// PresetViewModel.SelectPreset writes them, reach the controller as the ControlActions MainCore sends; and the
    /// apply-for-each window hands on only the parameters checked.
    /// </summary>
    [Collection("ControllerServer")]
    public class PresetParametersTests : IDisposable
    {
        readonly ControllerServer _server = new ControllerServer(0);
        readonly ServerLink _link;

        public PresetParametersTests()
        {
            _server.Start();
            _link = new ServerLink(_server.Port);
            _link.WaitFor(ConnectionStatus.Connected);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        // MainCore.NewControlActionHandler: a value is stored and sent, a button is stored and pushed.
        void Send(object sender, EventArgs<ControlAction> e)
        {
            var action = e.Data;
            SimpleIoc.Default.GetInstance<PmControls>().SetValue(action.ControlID, action.NumericValue);
            if (action.ControlID.ControlType == PMControlType.Button)
                _link.Dispatcher.SendCommand(action);
            else
                _link.Dispatcher.SendValue(action);
        }

        double ServerValue(CompositeID id, double expected)
        {
            for (int i = 0; i < 100 && _server.GetValue(id) != expected; i++)
                Thread.Sleep(50);
            return _server.GetValue(id);
        }

        [Fact]
        public void SelectedPresetValuesReachTheController()
        {
            var move = new MoveParamsViewModel();
            var regulation = new RegulationParamsViewModel();
            move.ControlActionDone += Send;
            regulation.ControlActionDone += Send;
            var preset = new Preset(new PresetMetadata(PresetType.User, "Steel"));
            var values = new List<Tuple<Action<double>, CompositeID, double, double>>
            {
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.CuttingFeed = v, PMID.PlasmaCuttingFeedID, preset.CuttingFeed, preset.CuttingFeed),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.ProbeFeed = v, PMID.PlasmaProbeFeedID, preset.ProbeFeed, preset.ProbeFeed),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.ProbeStartHeight = v, PMID.PlasmaProbeStartHeightId, preset.ProbeStartHeight, preset.ProbeStartHeight),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.PierceHeight = v, PMID.PlasmaPierceHeightID, preset.PierceHeight, preset.PierceHeight),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.PierceDelay = v, PMID.PlasmaPierceDelayID, preset.PierceDelay, preset.PierceDelay),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.CuttingHeight = v, PMID.PlasmaCuttingHeightID, preset.CuttingHeight, preset.CuttingHeight),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.DurationArcTransfer = v, PMID.PlasmaDurationArcTransferID, 0.4, 0.4),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.RapidHeight = v, PMID.PlasmaRapidHeightID, preset.RapidHeight, preset.RapidHeight),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.ProbeRadius = v, PMID.PlasmaProbeRadiusID, preset.ProbeRadius, preset.ProbeRadius),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => move.NozzleHeight = v, PMID.PlasmaNozzleHeightID, 1.5, 1.5),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.VoltageDesired = v, PMID.PlasmaVoltageDesiredID, preset.VoltageDesired, preset.VoltageDesired),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.VoltageExcess = v, PMID.PlasmaVoltageExcessID, preset.VoltageExcess, preset.VoltageExcess),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.VoltageDivider = v, PMID.PlasmaVoltageDividerID, preset.VoltageDivider, preset.VoltageDivider),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.RegulationDelay = v, PMID.PlasmaRegulationDelayID, preset.RegulationDelay, preset.RegulationDelay),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.RegulationSpeed = v, PMID.PlasmaRegulationSpeedID, preset.RegulationSpeed, preset.RegulationSpeed),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.SmartBurnHeight = v, PMID.PlasmaSmartBurnHeightID, preset.SmartBurnHeight, preset.SmartBurnHeight),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.RegulationSpeedMin = v, PMID.PlasmaRegulationSpeedMinID, preset.RegulationSpeedMin, preset.RegulationSpeedMin),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.TubeDiameter = v, PMID.PipeDiameterID, 60, 60),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.ArcSlowdownRadius = v, PMID.PlasmaArcSlowdownRadiusId, preset.ArcSlowdownRadius, preset.ArcSlowdownRadius),
                Tuple.Create<Action<double>, CompositeID, double, double>(v => regulation.ArcSlowdownPercent = v, PMID.PlasmaArcSlowdownPercentId, preset.ArcSlowdownPercent, preset.ArcSlowdownPercent / 100),
            };

            foreach (var value in values)
                value.Item1(value.Item3);

            foreach (var value in values)
                Assert.Equal(value.Item4, ServerValue(value.Item2, value.Item4));
        }

        [Fact]
        public void ApplyForEachHandsOnOnlyTheCheckedParameters()
        {
            var applyForEach = new PresetApplyForEachViewModel { CuttingFeedIsChecked = true, ArcSlowdownPercentIsChecked = true };
            List<CuttingParameterType> replaced = null;
            applyForEach.OnReplaceParameters += (s, e) => replaced = e.Data;

            applyForEach.ReplaceCommand.Execute(null);

            Assert.Equal(new[] { CuttingParameterType.CuttingFeed, CuttingParameterType.ArcSlowdownPercent }, replaced.OrderBy(p => p).ToArray());
            Assert.False(applyForEach.CuttingFeedIsChecked);
            Assert.True(applyForEach.IsApplied);
        }
    }
}
