using System.IO;
using System.Linq;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Serialization;
using BrilaDex.GUI.XmlConfiguration;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Stubs.ControllerServer;
using BrilaDex.Tests.Core;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Gui
{
    /// <summary>
    /// The settings dialog's own file format (DefaultSettingsSerializer): a server configuration exported by XmlConfig
    /// and imported back. XmlConfig comes from SimpleIoc as the program registers it; its LocalizationManager holds a
    /// WPF ResourceDictionary that Mono can't load, and export/import never reads it, so it is registered empty here.
    /// </summary>
    [Collection("ControllerServer")]
    public class ServerSettingsTests
    {
        static ServerSettingsTests()
        {
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            if (!SimpleIoc.Default.IsRegistered<LocalizationManager>())
                SimpleIoc.Default.Register<LocalizationManager>(() => null, null);
            if (!SimpleIoc.Default.IsRegistered<XmlConfig>())
                SimpleIoc.Default.Register<XmlConfig>();
        }

        [Fact]
        public void AnExportedServerConfigurationImportsBack()
        {
            var config = new ServerConfig();
            config.Device.InputPins["Estop"] = new PinDescriptor(3, true) { Name = "Estop" };
            config.Server.GCodeInitString = "G21 G90";
            config.Server.UseSafeZ = true;
            config.Spindle.SpinUpDelay = 2.5;
            config.Spindle.StepDirSettings.Velocity = 1200;
            // the connected machine's configuration, which MainCore sets from the server's and an import keeps
            SimpleIoc.Default.GetInstance<PmControls>().ServerSettings = new ServerConfig();
            var file = Path.GetTempFileName();
            try
            {
                Assert.True(new DefaultSettingsSerializer().Export(config, file));

                var serializer = new DefaultSettingsSerializer();
                serializer.SetFileName(file);
                Assert.True(serializer.CanHandle());
                Assert.True(serializer.Import());
                var imported = serializer.GetImportedConfig();
                Assert.Equal(3, imported.Device.InputPins["Estop"].Index);
                Assert.True(imported.Device.InputPins["Estop"].Inverted);
                Assert.Equal("G21 G90", imported.Server.GCodeInitString);
                Assert.True(imported.Server.UseSafeZ);
                Assert.Equal(2.5, imported.Spindle.SpinUpDelay);
                Assert.Equal(1200, imported.Spindle.StepDirSettings.Velocity);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnOxyfuelPinChosenInTheSettingsIsFoundUnderTheNameTheHostKeysItBy()
        {
            // the controller's configuration, its pins under the controller's names, as MainCore.HandleChangedControlsList reads it
            var xmlConfig = SimpleIoc.Default.GetInstance<XmlConfig>();
            var pins = string.Concat(PMConstants.ConfigPinNameToMacrosPinNameMapping.Keys.Select(n => "<pin name=\"" + n + "\" index=\"0\" />"));
            var settings = xmlConfig.GetServerConfig("<configuration><xms.configuration>" + pins + "</xms.configuration></configuration>");
            // OxyConfigurationViewModel's pin selectors set the chosen pins' indexes under these names
            var outputs = new[] { nameof(Outputs.OxyFiringGas), nameof(Outputs.OxyFiringSpark), nameof(Outputs.OxyPreheatGas), nameof(Outputs.OxyPreheatOxy),
                nameof(Outputs.OxyCuttingOxy), nameof(Outputs.OxyRegUpOutput), nameof(Outputs.OxyRegDownOutput), nameof(Outputs.OxyActiveOutput) };
            var inputs = new[] { nameof(Inputs.THCUp), nameof(Inputs.THCDown), nameof(Inputs.OxyExternalZLimitHigh) };
            for (int i = 0; i < outputs.Length; i++)
                settings.Device.OutputPins[outputs[i]].Index = 20 + i;
            for (int i = 0; i < inputs.Length; i++)
                settings.Device.InputPins[inputs[i]].Index = 40 + i;

            using (var server = new ControllerServer(0))
            {
                server.Start();
                var link = new ServerLink(server.Port);
                link.WaitFor(BrilaDex.GUI.ConnectionStatus.Connected);
                link.Subscribe(PMID.SrvConfigID);
                // ConfigurationDataViewModel.ApplyServerSettings -> MainCore: the configuration to the controller as text
                link.Dispatcher.SendText(new ControlAction(PMID.SrvConfigID, 0, xmlConfig.CreateServerConfigString(settings)));

                var applied = xmlConfig.GetServerConfig(link.Next<StrValAction>(PMCommand.ActionOnControl).Value);
                Assert.Equal(outputs.Select((n, i) => 20 + i), outputs.Select(n => applied.Device.OutputPins[n].Index));
                Assert.Equal(inputs.Select((n, i) => 40 + i), inputs.Select(n => applied.Device.InputPins[n].Index));
            }
        }

        [Fact]
        public void TheDefaultDeviceIsLoadedEvenWithoutHardwarePinSettings()
        {
            var settings = SimpleIoc.Default.GetInstance<XmlConfig>().GetServerConfig(
                "<configuration><xms.configuration><defaultDevice>D1</defaultDevice><devices><device><configuration><name>D1</name>" +
                "<configuration>{}</configuration></configuration><deviceconfig><ip>127.0.0.1</ip></deviceconfig></device></devices>" +
                "</xms.configuration></configuration>");
            Assert.Equal("127.0.0.1", settings.Device.CurDeviceIP);
        }

        [Fact]
        public void GCodeInitStringParamsCompareByTheirCode()
        {
            // the G-code tab's radio buttons are named by their one-word codes (G17, G18, ...)
            Assert.False(new InitStringParam("G17", false, ParamGroup.WorkPlane).Equals(new InitStringParam("G18", false, ParamGroup.WorkPlane)));
            var a = new InitStringParam("a,G64,0.5", true, ParamGroup.PathMode);
            var b = new InitStringParam("b,G64,0.5", true, ParamGroup.PathMode);
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
        }

        [Fact]
        public void ClonedClientSettingsKeepTheirOwnJogSteps()
        {
            // the settings dialog edits a deep clone and refills its jog steps
            var settings = new SystemSettings();
            settings.JogSteps.Add(new JogStep(0, 1.0));
            settings.DeepClone().JogSteps.Clear();
            Assert.Single(settings.JogSteps);
        }

        [Fact]
        public void ABrokenSettingsFileIsNotImported()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<BrilaDexGUI><Config>");
                var serializer = new DefaultSettingsSerializer();
                serializer.SetFileName(file);
                Assert.False(serializer.CanHandle());
                Assert.False(serializer.Import());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
