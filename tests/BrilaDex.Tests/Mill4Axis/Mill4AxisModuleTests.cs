using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Mill4Axis;
using BrilaDex.GUI.Mill4Axis.Services;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Mill4Axis
{
    /// <summary>
    /// The Mill 4-axis module as ModuleManager finds and starts it (ModuleManager itself does not load under Mono:
    /// these are the calls it makes), and its licence job.
    /// </summary>
    public class Mill4AxisModuleTests
    {
        // the GUI's Modules folder (PMConstants.ModulesPath beside BrilaDex.GUI.exe), where the module's build copies it
        static readonly string ModulesDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "003_BrilaDexGUI", "bin", "Debug", "net48", PMConstants.ModulesPath));

        // The host's ViewModelLocator registers the licence view model. Its constructor reads MvvmLight's design-mode
        // flag (WPF), so here it stands unconstructed; its LicenseTypeChanged event works as in the program.
        static LicenseEditionInfoViewModel Licence()
        {
            if (!SimpleIoc.Default.IsRegistered<LicenseEditionInfoViewModel>())
                SimpleIoc.Default.Register(() => (LicenseEditionInfoViewModel)FormatterServices.GetUninitializedObject(typeof(LicenseEditionInfoViewModel)), null);
            return SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>();
        }

        // ModuleManager.ModuleStarted: PMControlsReady is handled (by PmControls, whose handler needs WPF-bound
        // ClientVisualState) while Initialize runs. Mono has no WPF, so Initialize stops at the view templates
        // (DataTemplate), after the controls and the features view model.
        static void Initialize(IModule module, EventHandler<EventArgs<HashSet<CompositeID>>> controlsReady)
        {
            module.PMControlsReady += controlsReady;
            try
            {
                module.Initialize();
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
            }
            module.PMControlsReady -= controlsReady;
        }

        [Fact]
        public void TheModuleInTheGuiModulesFolderIsAccepted()
        {
            // FindModules: the files of the Modules folder whose name matches, the first exported IModule class,
            // accepted when GetID() is a non-empty GUID
            var path = Directory.GetFiles(ModulesDir, PMConstants.ModuleFilter).Single(f => Path.GetFileName(f) == "BrilaDex.GUI.Mill4Axis.dll");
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
            var type = types.First(t => t != null && t.IsClass && typeof(IModule).IsAssignableFrom(t));
            var module = (IModule)Activator.CreateInstance(type);

            Guid id;
            Assert.True(Guid.TryParse(module.GetID(), out id) && id != Guid.Empty);
            Assert.Equal(ModuleType.Milling, module.GetModuleType());
        }

        [Fact]
        public void TheModuleNamesTheControlsOfItsPanels()
        {
            Licence();
            HashSet<CompositeID> ready = null;
            var module = new Main();
            Initialize(module, (s, e) => ready = e.Data);
            try
            {
                // PmControls takes the set as its ControlsUsed: MainCore subscribes to them and passes on only
                // their updates. One of each panel:
                foreach (var id in new[] { PMID.FRCurPercentID, PMID.RRCurPercentID, PMID.SpCurPercentID, PMID.ToolNumberID, PMID.BtnProbeZID,
                    PMID.BtnLoadGCodeID, PMID.AxisACoordID, PMID.PipeDiameterID, PMID.BtnZoom3DInID, PMID.LicenseTypeID })
                    Assert.Contains(id, ready);
            }
            finally
            {
                module.Deactivate();
            }
        }

        [Fact]
        public void ALicenceChangeReachesTheFeaturesService()
        {
            var licence = Licence();
            var module = new Main();
            Initialize(module, null);
            module.Execute(null);
            try
            {
                // LicenseEditionInfoViewModel.OnLicenseTypeChanged: the level of the licence control, from the licence view model
                var licenceTypeChanged = (EventHandler<EventArgs<LicenseType>>)typeof(LicenseEditionInfoViewModel)
                    .GetField("LicenseTypeChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(licence);
                licenceTypeChanged(licence, new EventArgs<LicenseType>(LicenseType.Professional));

                Assert.Equal(LicenseType.Full, FeaturesServiceExample.Instance.UserLicenseType);
                Assert.NotNull(typeof(FeaturesServiceExample).GetField("FeaturesViewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(FeaturesServiceExample.Instance));

                // only the licence view model is a source of licence changes
                FeaturesServiceExample.Instance.FeaturesClassEventHandler(this, new EventArgs<LicenseType>(LicenseType.Lite));
                Assert.Equal(LicenseType.Full, FeaturesServiceExample.Instance.UserLicenseType);
            }
            finally
            {
                module.Deactivate();
            }
        }
    }
}
