/*
 * Builds the whole client configuration as an XML tree from a ClientConfig and writes it to
 * ConfigFileName, replacing any earlier content. The tree is put together in nested object arrays,
 * one slot per section, then wrapped in a Configuration root element with a declaration. Both
 * building and writing happen under the static _syncRoot lock, which LoadClientSettings also
 * takes, so within this class a save and a load never run at once. The private helpers build the
 * default macro list and module table that SaveDefaultClientSettings passes in, and serialize a
 * document to an unindented string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.IO;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Constants;
using System.ComponentModel;
using System.Text;
using Newtonsoft.Json;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Core;
using System.IO.Compression;

namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        #region Public Methods

        /// <summary>
        /// Every section of config is read, so config and each of its System, File, Network,
        /// Visual, Input, Macros, Plugins and Modules members must be non-null, and a null
        /// collection makes its query throw. Values stored as attributes, such as EditorPath,
        /// BugReportPath and GCodeExtensions, must also be non-null, because XAttribute rejects
        /// null.
        /// </summary>
        public void SaveClientSettings(ClientConfig config)
        {
            // The lock field is static, so it is shared by all instances. Concurrent saves
            // therefore write one complete document after another instead of interleaving.
            lock (_syncRoot)
            {
                XDeclaration xmlDeclaration = new XDeclaration(
                    PMConstants.XmlVersion, PMConstants.DefaultEncoding, null);

                object[] objectArray = new object[1];
                object[] objectArray2 = objectArray;
                int num = 0;
                object nameExpression = XDocumentKeywords.Configuration;
                // Eight slots, in file order: System, File, Network, Visual, Input, Macros, PMX
                // (plugins) and Modules. objectArray4 is the same array under another name.
                object[] objectArray3 = new object[8];
                object[] objectArray4 = objectArray3;
                int num2 = 0;
                object obj = XDocumentKeywords.System;
                // Nine System children: seven scalar settings, then the JogSteps group at index 7
                // and DistanceUnits at index 8.
                object[] objectArray5 = new object[9];
                objectArray5[0] = new XElement(XDocumentKeywords.DefaultLanguage, config.System.DefaultLanguage);
                objectArray5[1] = new XElement(XDocumentKeywords.DefaultModuleName, config.System.DefaultModuleName);
                objectArray5[2] = new XElement(XDocumentKeywords.IsSingleInstance, config.System.IsSingleInstance);
                objectArray5[3] = new XElement(XDocumentKeywords.DefaultExitOption, config.System.DefaultExitOption);
                objectArray5[4] = new XElement(XDocumentKeywords.IsDefaultModuleSet, config.System.IsDefaultModuleSet);
                objectArray5[5] = new XElement(XDocumentKeywords.AutoUpdateOff, config.System.AutoUpdateOff);
                objectArray5[6] = new XElement(XDocumentKeywords.SupportEmailAddress, config.System.SupportEmailAddress);
                object[] objectArray6 = objectArray5;
                int num3 = 7;
                object obj2 = XDocumentKeywords.JogSteps;
                object[] objectArray7 = new object[2];
                object[] objectArray8 = objectArray7;
                int num4 = 0;
                object obj3 = XDocumentKeywords.LastSelectedID;
                // When no jog step is selected, id is null and LastSelectedID falls back to
                // PMConstants.DoubleDefaultValue instead of a step Id.
                int? id = config.System.LastSelectedJogStep?.Id;
                objectArray8[num4] = new XAttribute((XName)obj3, id.HasValue ? id.GetValueOrDefault() : PMConstants.DoubleDefaultValue);
                // Each jog step becomes one JogStep element: its distance attribute holds the
                // step's Id and its feedrate attribute holds its Value. An empty JogSteps list
                // leaves the group with only the LastSelectedID attribute.
                objectArray7[1] = from x in config.System.JogSteps
                                  select new XElement(XDocumentKeywords.JogStep, new List<XAttribute>
                                  {
                                      new XAttribute(XDocumentKeywords.JogStepDistance, x.Id),
                                      new XAttribute(XDocumentKeywords.JogStepFeedrate, x.Value)
                                  });
                objectArray6[num3] = new XElement((XName)obj2, objectArray7);
                objectArray6[8] = new XElement(XDocumentKeywords.DistanceUnits, config.System.DistanceUnits);
                objectArray4[num2] = new XElement((XName)obj, objectArray5);
                // Each recent file becomes a Path element carrying the path as an attribute, in
                // list order. Editor, bug reporter and G-code extensions are stored as attributes,
                // while the heuristic size limit is stored as element text.
                objectArray4[1] = new XElement(XDocumentKeywords.File, new object[]
                {
                    new XElement(XDocumentKeywords.RecentFiles, from x in config.File.RecentFiles
                                 select new XElement(XDocumentKeywords.Path, new XAttribute(XDocumentKeywords.Path, x))),
                    new XElement(XDocumentKeywords.Editor, new XAttribute(XDocumentKeywords.EditorPath, config.File.EditorPath)),
                    new XElement(XDocumentKeywords.BugReporter, new XAttribute(XDocumentKeywords.BugReporterPath, config.File.BugReportPath)),
                    new XElement(XDocumentKeywords.GCodes, new XAttribute(XDocumentKeywords.GCodeExtensions, config.File.GCodeExtensions)),
                    new XElement(XDocumentKeywords.MaxFileSizeForGCodeHeuristic, 
                                 config.File.MaxGcodeSizeForHeuristic)
                });
                objectArray4[2] = new XElement(XDocumentKeywords.Network, new object[]
                {
                    new XElement(XDocumentKeywords.SrvAddress, config.Network.SrvAddress),
                    new XElement(XDocumentKeywords.SrvPort, config.Network.SrvPort),
                    new XElement(XDocumentKeywords.SrvName, config.Network.SrvName),
                    new XElement(XDocumentKeywords.ReconnectInterval, config.Network.ReconnectInterval)
                });
                // Enum settings are cast to int so the file holds numbers for them. Colors and
                // booleans go in as element text taken from their own text form.
                objectArray4[3] = new XElement(XDocumentKeywords.Visual, new object[]
                {
                    new XElement(XDocumentKeywords.CurrentTheme, config.Visual.CurrentTheme),
                    new XElement(XDocumentKeywords.DisableVisual, config.Visual.DisableVisual),
                    new XElement(XDocumentKeywords.VCBackgroundColor, config.Visual.VCBackgroundColor),
                    new XElement(XDocumentKeywords.VCFeedColor, config.Visual.VCFeedColor),
                    new XElement(XDocumentKeywords.VCRapidColor, config.Visual.VCRapidColor),
                    new XElement(XDocumentKeywords.VCSpindleColor, config.Visual.VCSpindleColor),
                    new XElement(XDocumentKeywords.VCSoftLimitsColor, config.Visual.VCSoftLimitsColor),
                    new XElement(XDocumentKeywords.VCStartPointColor, config.Visual.VCStartPointColor),
                    new XElement(XDocumentKeywords.VCSetSurfaceMode, config.Visual.VCSetSurfaceMode),
                    new XElement(XDocumentKeywords.VCShowGrid, config.Visual.VCShowGrid),
                    new XElement(XDocumentKeywords.VCShowCrosshair, config.Visual.VCShowCrosshair),
                    new XElement(XDocumentKeywords.VCFollowPath, config.Visual.VCFollowPath),
                    new XElement(XDocumentKeywords.ShowProFeatures, config.Visual.ShowProFeatures),
                    new XElement(XDocumentKeywords.TabPosition, (int)config.Visual.TabPosition),
                    new XElement(XDocumentKeywords.VisualizationQuality, (int)config.Visual.VisualizationQuality),
                    new XElement(XDocumentKeywords.ShowStartPoint, config.Visual.ShowStartPoint),
                    new XElement(XDocumentKeywords.ItemSelectionEnabled, config.Visual.ItemSelectionEnabled)
                });
                // CreateShortcutElement turns each shortcut into an element. An empty Shortcuts
                // list yields an empty Input element.
                objectArray4[4] = new XElement(XDocumentKeywords.Input, from x in config.Input.Shortcuts
                                                                         select CreateShortcutElement(x));
                // Macros carries one flag attribute. It is followed by a UserMacro element per
                // macro, with the macro's ID, caption and action text as attributes.
                objectArray4[5] = new XElement(XDocumentKeywords.Macros, new object[]
                {
                    new XAttribute(XDocumentKeywords.ShowBuiltinMacros, config.Macros.ShowUserMacros),
                    from x in config.Macros.UserMacros
                    select new XElement(XDocumentKeywords.UserMacro, new object[]
                    {
                        new XAttribute(XDocumentKeywords.MacroId, x.ID),
                        new XAttribute(XDocumentKeywords.MacroTitle, x.Caption),
                        new XAttribute(XDocumentKeywords.MacroText, x.Action)
                    })
                });
                // Plugin entries are keyed by plugin context. Each writes the context's UniqueID
                // and FilePath, plus the enabled flag taken from the dictionary value.
                objectArray4[6] = new XElement(XDocumentKeywords.PMX, from x in config.Plugins.PluginsActivity
                                                                       select
                                  new XElement(XDocumentKeywords.Plugin, new object[]
                                  {
                                      new XAttribute(XDocumentKeywords.ID, x.Key.UniqueID),
                                      new XAttribute(XDocumentKeywords.PluginPath, x.Key.FilePath),
                                      new XAttribute(XDocumentKeywords.IsEnabled, x.Value)
                                  }));
                // The module Id comes from a reverse lookup: the first RegisteredModules entry
                // whose value equals this ModuleType supplies its key. First throws
                // InvalidOperationException if a module type has no registered entry, which ends
                // the save before the file is touched. ExpandedParts is cast to long so it is
                // stored as a number.
                objectArray4[7] = new XElement(XDocumentKeywords.Modules, from x in config.Modules.Entities
                                                                           select
                                  new XElement(XDocumentKeywords.Module, new object[]
                                  {
                                      new XAttribute(XDocumentKeywords.Id, PMConstants.RegisteredModules.First(m => m.Value == x.Key).Key),
                                      new XElement(XDocumentKeywords.LastUsedProcess, x.Value.LastUsedProcess),
                                      new XElement(XDocumentKeywords.ExpandedParts, (long)x.Value.ExpandedParts)
                                  }));
                objectArray2[num] = new XElement((XName)nameExpression, objectArray4);
                // The declaration uses PMConstants.XmlVersion and DefaultEncoding and has no
                // standalone value.
                XDocument xdocument = new XDocument(xmlDeclaration, objectArray);

                if (File.Exists(ConfigFileName))
                {
                    string path = ConfigFileName;
                    // An existing zero-length file is logged as corrupted instead of being
                    // deleted, and a non-empty one is deleted. Either way, the FileMode.Create
                    // stream below creates or truncates the file, so the save goes ahead.
                    if (new FileInfo(path).Length == 0)
                    {
                        PMExceptionHandler.LogMessage(
                            _localizationManager
                                .CurrentDictionary[Misc.OdbhnfhshdFileHasNoContentOrAccessIsDeniedWhichWillBeFixedOnNextStartupSaveIsOk] as
                                string, PMExceptionHandler.Level.ConfigFileIsCorrupted);
                    }
                    else
                    {
                        File.Delete(path);
                    }
                }

                // Creates the profile directory when it does not yet exist, as on a first start,
                // so the FileStream can open the path.
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFileName));
                using (FileStream fileStream = new FileStream(ConfigFileName, FileMode.Create, FileAccess.Write))
                {
                    // UTF8Encoding(false) writes no byte order mark, and Indent puts each element
                    // on its own line.
                    using (XmlWriter xmlWriter =
                        XmlWriter.Create(fileStream,
                        new XmlWriterSettings
                        {
                            Encoding = new UTF8Encoding(false),
                            Indent = true
                        }))
                    {
                        xdocument.Save(xmlWriter);
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds PMConstants.DefaultUserMacroCount macros with IDs from 0 and captions numbered
        /// from 1. For example, macro 0 gets the localized Macro text followed by 1, and macro 1
        /// gets it followed by 2. Each action is an empty string.
        /// </summary>
        private List<UserMacro> fetchUserMacros()
        {
            List<UserMacro> list = new List<UserMacro>();
            for (int i = 0; i < PMConstants.DefaultUserMacroCount; i++)
            {
                list.Add(
                    new UserMacro(i,
                        (_localizationManager.CurrentDictionary[Guinew.Macro] as string) +
                        (i + 1), string.Empty));
            }

            return list;
        }

        /// <summary>
        /// Gives every module type in PMConstants.RegisteredModules a fresh ModuleEntity, so a
        /// default file's Modules section lists every registered module. Dictionary.Add throws if
        /// two registered entries share a module type.
        /// </summary>
        private Dictionary<ModuleType, ModuleEntity> fetchModuleEntityList()
        {
            Dictionary<ModuleType, ModuleEntity> dictionary = new Dictionary<ModuleType, ModuleEntity>();
            foreach (ModuleType key in PMConstants.RegisteredModules.Values)
            {
                dictionary.Add(key, new ModuleEntity());
            }

            return dictionary;
        }

        /// <summary>
        /// Serializes a document to a single unindented string through Utf8StringWriter. The inner
        /// XmlWriter is disposed, flushing its output, before the string is read.
        /// </summary>
        private static string Utf8StringFromXDocument(XDocument xDocument)
        {
            string result;
            using (Utf8StringWriter utf8StringWriter = new Utf8StringWriter())
            {
                using (XmlWriter xmlWriter =
                    XmlWriter.Create(
                    utf8StringWriter,
                    new XmlWriterSettings
                    {
                        Encoding = new UTF8Encoding(false),
                        Indent = false
                    }))
                {
                    xDocument.Save(xmlWriter);
                }

                result = utf8StringWriter.ToString();
            }

            return result;
        }

        #endregion
    }
}
