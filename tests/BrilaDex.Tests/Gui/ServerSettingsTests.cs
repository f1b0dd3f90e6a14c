using System.IO;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Serialization;
using BrilaDex.GUI.XmlConfiguration;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.Gui
{
    /// <summary>
    /// The settings dialog's own file format (DefaultSettingsSerializer): a server configuration exported by XmlConfig
    /// and imported back. XmlConfig comes from SimpleIoc as the program registers it; its LocalizationManager holds a
    /// WPF ResourceDictionary that Mono can't load, and export/import never reads it, so it is registered empty here.
    /// </summary>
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
