using System;
using System.IO;
using System.Xml.Linq;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.Serialization
{
    /// <summary>
    /// A settings file format the settings dialog can import a server configuration from and export one to.
    /// </summary>
    public interface ISettingsSerializer
    {
        string Name { get; }

        void SetFileName(string fileName);

        bool CanHandle();

        bool Import();

        ServerConfig GetImportedConfig();

        bool Export(ServerConfig config, string fileName);
    }

    /// <summary>
    /// The program's own settings file: the server configuration XML that XmlConfig writes and reads.
    /// </summary>
    public class DefaultSettingsSerializer : ISettingsSerializer
    {
        private const string RootElement = "BrilaDexGUI";
        private string _fileName;
        private ServerConfig _imported;

        public string Name => "BrilaDex settings";

        public void SetFileName(string fileName)
        {
            _fileName = fileName;
        }

        public bool CanHandle()
        {
            try
            {
                return File.Exists(_fileName) && XDocument.Load(_fileName).Root?.Name.LocalName == RootElement;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Import()
        {
            XmlConfig xmlConfig = SimpleIoc.Default.GetInstance<XmlConfig>();
            string config = xmlConfig.ImportServerSettings(_fileName);
            _imported = string.IsNullOrEmpty(config) ? null : xmlConfig.GetServerConfig(config);
            return _imported != null;
        }

        public ServerConfig GetImportedConfig() => _imported;

        public bool Export(ServerConfig config, string fileName) => SimpleIoc.Default.GetInstance<XmlConfig>().ExportServerSettings(config, fileName);
    }
}
