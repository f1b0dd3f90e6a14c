using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Oxyfuel;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Oxyfuel.Library;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Oxyfuel.ViewModels;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Oxyfuel
{
    /// <summary>
    /// The oxyfuel module as ModuleManager starts it (ModuleManager itself does not load under Mono: these are the calls
    /// it makes), and its jobs through the classes that load without WPF: a preset's cutting parameters to the controller,
    /// the apply-for-each choice.
    /// </summary>
    [Collection("ControllerServer")]
    public class OxyfuelModuleTests
    {
        // the GUI's Modules folder (PMConstants.ModulesPath beside BrilaDex.GUI.exe), where the module's build copies it
        static readonly string ModulesDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "003_BrilaDexGUI", "bin", "Debug", "net48", PMConstants.ModulesPath));

        [Fact]
        public void TheEntryClassIsAccepted()
        {
            // ModuleManager.FindModules/InspectModuleInDomain: the module's file in the GUI's Modules folder, its first exported
            // IModule class, accepted when GetID() is a non-empty GUID; ModuleStarted then reads its type. (Its Initialize
            // names the view types of its templates: Mono, without WPF, cannot compile it, so PMControlsReady is not reached here.)
            var path = Directory.GetFiles(ModulesDir, PMConstants.ModuleFilter).Single(f => Path.GetFileName(f) == "BrilaDex.GUI.Oxyfuel.dll");
            Assert.Matches(PMConstants.ModuleSearchPattern, Path.GetFileName(path));
            Type[] types;
            try
            {
                types = Assembly.Load(File.ReadAllBytes(path)).GetExportedTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types; // Mono: the views (WPF base types) do not load, the others do
            }
            var module = (IModule)Activator.CreateInstance(types.First(t => t != null && t.IsClass && typeof(IModule).IsAssignableFrom(t)));

            Guid id;
            Assert.True(Guid.TryParse(module.GetID(), out id) && id != Guid.Empty);
            Assert.Equal(ModuleType.Oxyfuel, module.GetModuleType());
        }

        [Fact]
        public void APresetsCuttingParametersReachTheController()
        {
            using (var server = new ControllerServer(0))
            {
                server.Start();
                var link = new ServerLink(server.Port);
                link.WaitFor(BrilaDex.GUI.ConnectionStatus.Connected);
                var pmControls = SimpleIoc.Default.GetInstance<PmControls>();
                var parameters = new ParametersViewModel();
                // MainCore.NewControlActionHandler: the value into the controls store, then to the controller
                parameters.ControlActionDone += (s, e) =>
                {
                    pmControls.SetValue(e.Data.ControlID, e.Data.NumericValue);
                    if (e.Data.ControlID.ControlType == PMControlType.Button)
                        link.Dispatcher.SendCommand(e.Data);
                    else
                        link.Dispatcher.SendValue(e.Data);
                };
                var preset = new OxyPreset(new OxyPresetMetadata(PresetType.Oxyfuel, "S235 10"))
                {
                    CuttingFeed = 420, ProbeStartHeight = 6, ProbeFeed = 450, CuttingHeight = 3.5, RapidHeight = 12,
                    ProbeRadius = 70, NozzleHeight = 1, RegDelay = 2, RegSpeed = 250, PipeDiameter = 60.3
                };

                // OxyfuelPresetViewModel.Select -> ProvideParametersToTextBoxes: the selected preset's values to the cutting parameters
                parameters.CuttingFeed = preset.CuttingFeed;
                parameters.ProbeStartHeight = preset.ProbeStartHeight;
                parameters.ProbeFeed = preset.ProbeFeed;
                parameters.CuttingHeight = preset.CuttingHeight;
                parameters.RapidHeight = preset.RapidHeight;
                parameters.ProbeRadius = preset.ProbeRadius;
                parameters.NozzleHeight = preset.NozzleHeight;
                parameters.RegDelay = preset.RegDelay;
                parameters.RegSpeed = preset.RegSpeed;
                parameters.PipeDiameter = preset.PipeDiameter;
                // and a ± button of the cutting parameters view
                parameters.CutParamPlusCommand.Execute(OxyfuelParameterType.CuttingFeed);

                var expected = new Dictionary<CompositeID, double>
                {
                    { PMID.OxyCuttingFeedID, 420 }, { PMID.OxyProbeStartHeightId, 6 }, { PMID.OxyProbeFeedID, 450 }, { PMID.OxyCuttingHeightID, 3.5 },
                    { PMID.OxyRapidHeightID, 12 }, { PMID.OxyProbeRadiusID, 70 }, { PMID.OxyNozzleHeightID, 1 }, { PMID.OxyRegDelayID, 2 },
                    { PMID.OxyRegSpeedID, 250 }, { PMID.PipeDiameterID, 60.3 }, { PMID.OxyBtnCuttingFeedPlusID, 1 }
                };
                foreach (var pair in expected)
                    Assert.Equal(pair.Value, WaitForValue(server, pair.Key, pair.Value));

                // a value the controller already has is not sent again
                int sent = 0;
                parameters.ControlActionDone += (s, e) => sent++;
                parameters.CuttingFeed = 420;
                Assert.Equal(0, sent);
            }
        }

        internal static double WaitForValue(ControllerServer server, CompositeID id, double expected)
        {
            for (int i = 0; i < 100 && server.GetValue(id) != expected; i++)
                Thread.Sleep(50);
            return server.GetValue(id);
        }

        [Fact]
        public void ApplyForEachPassesOnlyTheCheckedParameters()
        {
            var applyForEach = new OxyfuelPresetApplyForEachViewModel();
            List<Enum> replaced = null;
            applyForEach.OnReplaceParameters += (s, e) => replaced = e.Data;
            applyForEach.CuttingHeightIsChecked = true;
            applyForEach.PipeDiameterIsChecked = true;
            applyForEach.CutOffDelayIsChecked = true;

            applyForEach.ReplaceCommand.Execute(null);

            Assert.Equal(new Enum[] { OxyfuelParameterType.CuttingHeight, OxyfuelParameterType.PipeDiameter, OxyfuelDelayType.CutOff }, replaced);
            Assert.True(applyForEach.CloseTrigger);
            // the next time the window opens nothing is checked
            Assert.False(applyForEach.CuttingHeightIsChecked || applyForEach.PipeDiameterIsChecked || applyForEach.CutOffDelayIsChecked);
        }
    }
}
