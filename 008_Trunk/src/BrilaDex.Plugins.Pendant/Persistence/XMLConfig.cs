using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant.Persistence
{
    /// <summary>
    /// The plug-in's settings file (XML of PendantConfig, in %LOCALAPPDATA%\BrilaDex\Plugins). Without a readable file the
    /// settings are the default profiles of each pendant for each module, the first of each module in use.
    /// </summary>
    public class XMLConfig
    {
        private static readonly Type[] ProfileTypes =
        {
            typeof(GenericProfile), typeof(XInputProfile), typeof(ObneVikProfile), typeof(Whb04LPendantProfile), typeof(Whb04BPendantProfile)
        };

        private static readonly ModuleType[] GeneralModules = { ModuleType.Milling, ModuleType.Plasma4Axis, ModuleType.Oxyfuel4Axis };

        private static readonly PendantInputType[] ProfileDevices =
        {
            PendantInputType.XInput, PendantInputType.ObneVik, PendantInputType.WHB04LPendant, PendantInputType.WHB04BPendant
        };

        public string ConfigPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "BrilaDex", "Plugins", PluginConstants.PluginLabel + ".xml");

        private static DataContractSerializer CreateSerializer()
        {
            return new DataContractSerializer(typeof(PendantConfig), ProfileTypes);
        }

        public PendantConfig GetConfig()
        {
            if (File.Exists(ConfigPath))
            {
                try
                {
                    using (var reader = XmlReader.Create(ConfigPath))
                        return (PendantConfig)CreateSerializer().ReadObject(reader);
                }
                catch (Exception e) when (e is SerializationException || e is XmlException || e is IOException)
                {
                    PMExceptionHandler.Log(e, PMExceptionHandler.Level.Warn, PluginConstants.PluginLabel);
                }
            }
            return CreateDefaultConfig();
        }

        public void SaveConfig(PendantConfig config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            using (var writer = XmlWriter.Create(ConfigPath, new XmlWriterSettings { Indent = true }))
                CreateSerializer().WriteObject(writer, config);
        }

        private static PendantConfig CreateDefaultConfig()
        {
            var factory = SimpleIoc.Default.GetInstance<PendantProfileFactory>();
            var config = new PendantConfig();
            foreach (var module in GeneralModules)
            {
                foreach (var device in ProfileDevices)
                    config.Input.Profiles.Add(factory.CreatePendantProfile(device, module, config.Input.Profiles.Count));
                config.System.LastUsedProfiles[module] = config.Input.Profiles.First(p => p.SupportedModules == module).Id;
            }
            return config;
        }
    }
}
