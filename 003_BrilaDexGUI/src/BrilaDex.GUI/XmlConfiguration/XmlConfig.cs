/*
 * Creates and loads the client configuration file. The constructor resolves shared services from
 * SimpleIoc, points ConfigFileName at a profile folder under local application data, and calls
 * Init. Init tries to load that file and, when loading returns nothing, writes a default
 * ClientConfig through SaveClientSettings, then records the outcome in Initialized. Non-fatal
 * failures are logged and turned into a null result or Initialized = false, while fatal ones are
 * rethrown.
 */
using CommonServiceLocator;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        #region Constants

        /// <summary>
        /// Matches a line feed that follows any character other than a carriage return, or a
        /// carriage return not followed by a line feed. A line feed at the very start of the text
        /// has no preceding character and is not matched, and neither is a carriage return at the
        /// very end.
        /// </summary>
        private readonly Regex _lineFeedRegex = new Regex(@"(?<=[^\r])\n|\r(?=[^\n])", RegexOptions.Compiled);

        #endregion

        #region Properties

        public string ConfigFileName
        {
            get { return _configFileName; }
            set { _configFileName = value; }
        }

        public bool Initialized
        {
            get { return _initialized; }
            set { _initialized = value; }
        }

        public DeviceDescriptorParserFactory DeviceFactory
        {
            get { return _deviceFactory; }
        }

        #endregion

        /// <summary>
        /// PmControls and LocalizationManager must already be registered in SimpleIoc.Default.
        /// Because Init runs here, constructing the object may read or create the file on disk.
        /// </summary>
        public XmlConfig()
        {
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _localizationManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
            _modifierKeysConverter = new ModifierKeysConverter();
            _keyConverter = new KeyConverter();
            _deviceFactory = new DeviceDescriptorParserFactory();
            // The path is the local application data folder, then PMConstants.ProfileDirectory,
            // then PMConstants.ClientConfigFileName.
            ConfigFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.ProfileDirectory, PMConstants.ClientConfigFileName);
            Init(ConfigFileName);
        }

        #region Methods

        #region public

        /// <summary>
        /// Initializes configuration file.
        /// </summary>
        public void Init(string fileName)
        {
            try
            {
                // A null result means the name was null or loading failed without a fatal error,
                // such as a missing or malformed file. In that case a full default configuration
                // is written to the same path.
                if (LoadClientSettings(fileName) == null)
                {
                    SaveDefaultClientSettings();
                }

                // Reached only after a successful load or a successful default save.
                Initialized = true;
            }
            catch (Exception ex)
            {
                Initialized = false;
                // Non-fatal errors, such as a failed default save, leave Initialized false and are
                // only logged. Fatal ones propagate out of Init and so out of the constructor.
                if (!ex.IsFatal())
                {
                    PMExceptionHandler.Log(ex, PMExceptionHandler.Level.TerminatePathway, "");
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Static, so one lock serializes file access across every XmlConfig instance.
        /// </summary>
        static readonly object _syncRoot = new Object();
        private readonly PmControls _pmControls;
        private readonly LocalizationManager _localizationManager;
        private readonly ModifierKeysConverter _modifierKeysConverter;
        private readonly KeyConverter _keyConverter;
        private readonly Shared.Enumerations.DistanceUnits _outDistanceUnits;
        private string _configFileName;
        private readonly DeviceDescriptorParserFactory _deviceFactory;
        #endregion


        /// <summary>
        /// Returns the parsed document, or null when fileName is null or any non-fatal exception
        /// occurs. That includes a missing file, since FileMode.Open does not create one, and
        /// malformed XML.
        /// </summary>
        private static XDocument LoadClientSettings(string fileName)
        {
            try
            {
                if (fileName == null)
                {
                    return (null);
                }
                lock (_syncRoot)
                {
                    XDocument xDocument;
                    using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    using (XmlReader xmlReader = XmlReader.Create(fileStream, new XmlReaderSettings { CheckCharacters = false }))
                    {
                        // The reader has CheckCharacters turned off, so characters outside the XML
                        // character range do not stop the load. Both streams are closed before the
                        // lock is released.
                        xDocument = XDocument.Load(xmlReader);
                    }

                    return (xDocument);
                }
            }
            catch (Exception e)
            {
                if (!e.IsFatal())
                {
                    PMExceptionHandler.Log(e, PMExceptionHandler.Level.TerminatePathway, "");
                    return (null);
                }
                else
                {
                    throw;
                }
            }
        }


        private bool _initialized;
        /// <summary>
        /// Builds a complete ClientConfig from constants and fixed values, then saves it over the
        /// file. LastSelectedJogStep takes the first default jog increment, so that list must not
        /// be empty. Plugins starts as an empty dictionary, which gives an empty PMX section.
        /// </summary>
        private void SaveDefaultClientSettings()
        {
            // The nested initializers assign into the section objects that ClientConfig already
            // holds instead of creating new ones. Every section must therefore be created by
            // ClientConfig itself, or the assignment throws.
            var clientConfig = new ClientConfig
            {
                System =
                {
                    DefaultLanguage = LanguageConstants.EnglishLanguage,
                    IsSingleInstance = false,
                    DefaultModuleName = PMConstants.DefaultModuleName,
                    IsDefaultModuleSet = false,
                    AutoUpdateOff = false,
                    DefaultExitOption = 0,
                    SupportEmailAddress = PMConstants.DefaultSupportEmailAddress,
                    JogSteps = PMConstants.DefaultJogIncrementsForCycleMode,
                    LastSelectedJogStep = PMConstants.DefaultJogIncrementsForCycleMode.First(),
                    DistanceUnits = Shared.Enumerations.DistanceUnits.Mm,
                },
                File =
                {
                    EditorPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), PMConstants.EditorPathDefault),
                    BugReportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.BugReportPathDefault),
                    GCodeExtensions = PMConstants.GCodeExtensionsDefault,
                    MaxGcodeSizeForHeuristic = PMConstants.MaxGcodeFileSizeForHeuristicEncodingDetection
                },
                Network =
                {
                    SrvAddress = PMConstants.DefaultServerIP.ToString(),
                    SrvPort = PMConstants.DefaultCmdPort,
                    SrvName = PMConstants.LocalhostName,
                    ReconnectInterval = 5000
                },
                Visual =
                {
                    CurrentTheme = SkinConstants.BlackSkin,
                    VCBackgroundColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00),
                    VCFeedColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF),
                    VCRapidColor = Color.FromArgb(0xFF, 0x00, 0x00, 0xFF),
                    VCSpindleColor = Color.FromArgb(0xFF, 0x00, 0xFF, 0x00),
                    VCSoftLimitsColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00),
                    VCStartPointColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00),
                    VCSetSurfaceMode = false,
                    TabPosition = Enumerations.TabStripPlacement.Auto,
                    VCShowGrid = true,
                    VCShowCrosshair = true,
                    VCFollowPath = true,
                    DisableVisual = false,
                    ShowStartPoint = true,
                    VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Low,
                    ItemSelectionEnabled = true
                },
                Input =
                {
                    Shortcuts = PMConstants.DefaultKeyboardShortcuts
                },
                Macros =
                {
                    UserMacros = fetchUserMacros()
                },
                Plugins =
                {
                    PluginsActivity = new Dictionary<IPluginContext, bool>()
                },
                Modules =
                {
                    Entities = fetchModuleEntityList()
                }
            };

            // SaveClientSettings takes _syncRoot itself, so no lock is held at this call.
            SaveClientSettings(clientConfig);
        }

        #endregion
    }
}
