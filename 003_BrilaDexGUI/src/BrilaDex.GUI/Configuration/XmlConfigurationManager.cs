/*
 * Imports and exports server configuration files through an `XmlConfig` instance taken from the
 * `SimpleIoc` default container. `Export` hands the configuration and target path straight to
 * `XmlConfig`. Importing takes two steps in order: `ImportConfigFile` checks a chosen file and
 * remembers its path, then `Import` passes that remembered path to `XmlConfig` and loads the
 * resulting `ServerConfig` into `ExportedServerConfig`. Every public method logs failures through
 * `PMExceptionHandler` rather than throwing, and `Export` and `Import` report them as `false`.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Core;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.ViewModels;
using System.IO;
using System.Xml.Linq;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.Configuration
{
    internal class XmlConfigurationManager
    {
        ConfigurationDataViewModel _config;
        /// <summary>
        /// Shared by `Export` and `ImportInteral` and does the file reading and writing for both.
        /// </summary>
        XmlConfig _xmlConfig;
        public string Name { get { return "Export"; } }

        #region Boilerplate
        /// <summary>
        /// Set only in the constructor, to the local application-data folder joined with the
        /// profile directory and server config root folder constants.
        /// </summary>
        private string _folderPath;
        public string FolderPath
        {
            get { return _folderPath; }
            private set { _folderPath = value; }
        }
        
        /// <summary>
        /// Reset to false at the start of each `ImportConfigFile` call and set true only when that
        /// call accepts the file.
        /// </summary>
        private bool _canExport;
        public bool CanExport
        {
            get { return _canExport; }
            private set { _canExport = value; }
        }
        #endregion

        /// <summary>
        /// Holds the result of the last import; it is cleared to null at the start of each attempt,
        /// so a failed import leaves it null.
        /// </summary>
        private ServerConfig _exportedServerConfig;
        public ServerConfig ExportedServerConfig
        {
            get { return _exportedServerConfig; }
        }

        /// <summary>
        /// Set only by `ImportConfigFile`, and null whenever the last selected file was rejected,
        /// so `ImportConfigFile` must succeed before `Import` is called.
        /// </summary>
        private string _filePathToImportFrom;

        public XmlConfigurationManager()
        {
            // Both dependencies must already be registered in the default container when this
            // object is constructed.
            _config = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            _xmlConfig = SimpleIoc.Default.GetInstance<XmlConfig>();
            FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.ProfileDirectory, PMConstants.ServerConfigRootFolder);
        }

        /// <summary>
        /// A null or empty path returns false without calling `XmlConfig`; any exception is logged
        /// and also reported as false.
        /// </summary>
        public bool Export(ServerConfig exportedConfiguration, string filePath)
        {
            bool retVal = false;
            try
            {
                if (String.IsNullOrEmpty(filePath))
                    return false;

                retVal = _xmlConfig.ExportServerSettings(exportedConfiguration, filePath);
            }
            catch (Exception ex)
            {
                retVal = false;
				PMExceptionHandler.Log(ex);
            }
            return retVal;

        }

        /// <summary>
        /// Wraps `ImportInteral` so that anything escaping its own handler is still logged and
        /// returned as false.
        /// </summary>
        public bool Import()
        {
            bool retVal = false;
            try
            {
                retVal = ImportInteral();
            }
            catch (Exception ex)
            {
                retVal = false;
                PMExceptionHandler.Log(ex);
            }
            return retVal;
        }

        public void ImportConfigFile(string filePath)
        {
            try
            {
                // Clearing the state first means a rejected selection cannot leave an earlier
                // file's path ready for import.
                _filePathToImportFrom = null;
                CanExport = false;

                if (string.IsNullOrWhiteSpace(filePath))
                {
                    PMExceptionHandler.LogMessage("No file selected.", PMExceptionHandler.Level.Warning);
                    return;
                }

                if (!IsValidExportXMLFile(filePath))
                {
                    PMExceptionHandler.LogMessage("Invalid File.", PMExceptionHandler.Level.Warning);
                    return;
                }

                _filePathToImportFrom = filePath;
                CanExport = true;
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error);
            }
        }

        /// <summary>
        /// Opens the file read-only with DTDs ignored and no resolver, so no external resources are
        /// fetched during loading. A missing file, malformed XML or any other exception is logged
        /// and yields false.
        /// </summary>
        private bool IsValidExportXMLFile(string filePath)
        {
            try
            {
                if (filePath != null)
                {
                    using (var xmlFile = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    using (var reader = XmlReader.Create(xmlFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        XDocument doc = XDocument.Load(reader);

                        if (doc.Root == null)
                            return false;
                        // `XDocument.Element` only matches the root element, so the root itself
                        // must be the commander element.
                        if (doc.Element(ExportSchemaConstants.E_COMMANDER) == null)
                            return false;
                        // The file is accepted when the root has at least one of these three
                        // children; otherwise control falls through to return false.
                        if (doc.Root.Element(ExportSchemaConstants.E_SERVER) != null
                            || doc.Root.Element(ExportSchemaConstants.A_VERSION) != null
                            || doc.Root.Element(ExportSchemaConstants.S_VERSION) != null)
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "Error occurred in IsValidExportXMLFile()");
            }
            return false;
        }

        private bool ImportInteral()
        {

            _exportedServerConfig = null;
            try
            {
                // A null or empty return from `ImportServerSettings` is treated as failure;
                // otherwise it is the path the configuration is then loaded from.
                string serverConfigFilePath = _xmlConfig.ImportServerSettings(_filePathToImportFrom);
                if (!String.IsNullOrEmpty(serverConfigFilePath))
                {
                    _exportedServerConfig = _xmlConfig.GetServerConfig(serverConfigFilePath);
                }
                else
                {
                    PMExceptionHandler.LogMessage("Server settings could not be imported.", PMExceptionHandler.Level.Warning);
                    return false;
                }
            }

            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "Error occurred in ImportInteral()");
                return false;
            }


            return true;
        }

    }
}
