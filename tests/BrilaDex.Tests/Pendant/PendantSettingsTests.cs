using System;
using System.IO;
using System.Linq;
using System.Net;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.Persistence;
using BrilaDex.Plugins.Pendant.ViewModels;
using Xunit;

namespace BrilaDex.Tests.Pendant
{
    public class PendantSettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brila-pendant-settings-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void ObneVikSettingsShownAgainUnchangedHaveNothingToApply()
        {
            var found = new ZennoRix.Devices.IPDevDescr("PLCM,PLCME5,LAN,3.0.1,0A123456", IPAddress.Parse("192.168.10.11"),
                IPAddress.Parse("255.255.255.0"), IPAddress.Loopback, IPAddress.Parse("255.0.0.0"), false);
            var device = new BrilaDex.Plugins.Pendant.ObneVikModule.Devices.IPDevDescr(found);
            var settings = new ObneVikSettingsViewModel();

            // the settings dialog opened twice on the same pendant
            settings.UpdateSettings(device);
            settings.UpdateSettings(device);

            Assert.Null(settings.GetSettingsToApply());
        }

        [Fact]
        public void ProfilesOfEveryDeviceAndTheLastUsedOnesAreSavedAndReadBack()
        {
            var config = new XMLConfig { ConfigPath = Path.Combine(folder, "PendantSupport.xml") };
            var settings = new PendantConfig();
            var pad = new XInputProfile(3, ModuleType.Milling, PendantInputType.XInput) { Name = "Pad" };
            pad.DevicesSupported.Add(new DeviceID(1118, 654));
            pad.Modifiers.Add(new ModifierMapping(ModifierButtons.LB, PendantControl.Button14));
            pad.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroXID, PendantControl.Button0, ModifierButtons.LBRT));
            pad.AxisShortcuts.Add(new AxisShortcutRates(PMID.JogXAnalogID, PendantControl.Axis0));
            var whb = new Whb04BPendantProfile(4, ModuleType.Plasma4Axis, PendantInputType.WHB04BPendant) { Name = "Pendant", EncoderFullSpeedValue = 33 };
            whb.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FROverrideIncrementalID, PendantControl.Axis10, 5, 200));
            settings.Input.Profiles.Add(pad);
            settings.Input.Profiles.Add(whb);
            settings.Input.Profiles.Add(new ObneVikProfile(5, ModuleType.Oxyfuel4Axis, PendantInputType.ObneVik));
            settings.Input.Profiles.Add(new Whb04LPendantProfile(6, ModuleType.Milling, PendantInputType.WHB04LPendant));
            settings.System.LastUsedProfiles[ModuleType.Plasma4Axis] = 4;
            settings.System.LastKnownDevice = new PendantDevice("7&abc&0", PendantInputType.WHB04BPendant, "WHB04B", new DeviceID(4302, 60307), null);

            config.SaveConfig(settings);
            var read = config.GetConfig();

            Assert.Equal(new[] { typeof(XInputProfile), typeof(Whb04BPendantProfile), typeof(ObneVikProfile), typeof(Whb04LPendantProfile) },
                read.Input.Profiles.Select(p => p.GetType()));
            var readPad = (XInputProfile)read.Input.Profiles[0];
            Assert.Equal("Pad", readPad.Name);
            Assert.Equal(new DeviceID(1118, 654), readPad.DevicesSupported.Single());
            Assert.Equal(PendantControl.Button14, readPad.Modifiers.Single().Button);
            var shortcut = readPad.ButtonShortcuts.Single();
            Assert.Equal(PMID.BtnZeroXID, shortcut.FunctionID);
            Assert.Equal(ModifierButtons.LBRT, shortcut.ModifiersApplied);
            Assert.Equal(5, readPad.AxisShortcuts.Single().ValueChangeRates.Count);
            var readWhb = (Whb04BPendantProfile)read.Input.Profiles[1];
            Assert.Equal(33, readWhb.EncoderFullSpeedValue);
            Assert.Equal(ModuleType.Plasma4Axis, readWhb.SupportedModules);
            Assert.Equal(200, readWhb.AxisShortcuts.Single().MaxValue);
            Assert.Equal(4, read.System.LastUsedProfiles[ModuleType.Plasma4Axis]);
            Assert.Equal("7&abc&0", read.System.LastKnownDevice.InterfacePath);
            Assert.Equal(PendantInputType.WHB04BPendant, read.System.LastKnownDevice.Type);
        }

        [Fact]
        public void PluginProxyFindsThePendantPluginByItsEntryClass()
        {
            Directory.CreateDirectory(folder);
            File.Copy(typeof(PluginMain).Assembly.Location, Path.Combine(folder, "BrilaDex.Plugins.Pendant.dll"));

            var plugin = Assert.Single(new PluginProxy().SearchForPossiblePlugins(folder).PluginsFound);

            Assert.Equal("PendantSupport", plugin.Name);
            Assert.Equal("7FC5C536-0224-405E-B1E6-B67E86FE593F", plugin.UniqueID);
            Assert.True(plugin.IsExecutable);
            Assert.Equal(typeof(PluginMain).Assembly.GetName().Version.ToString(), plugin.Version);
        }
    }
}
