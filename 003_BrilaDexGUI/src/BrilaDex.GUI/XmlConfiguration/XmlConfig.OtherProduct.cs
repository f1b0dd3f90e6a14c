/*
 * Saves the application's configuration to XML and restores it again. Save builds one XDocument
 * whose root holds a section for each settings area, using the Generate methods. WriteXmlConfig
 * and GetXmlString then write that document to a file or to a string. The two read entry points
 * load a document and run it through the same fixed sequence of loaders. Each loader finds its own
 * section under the root by name and merges or replaces values in the settings object the caller
 * passes in. Loaders read values only when their section has child elements, so a partial file
 * leaves the other in-memory settings as they were.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Mapping_Application.SerializationExtensions;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Models.Parsers;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Controller.Device;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Sequencer.Parameters;
using BrilaDex.GUI.Models.PM1000;
using BrilaDex.GUI.Shared.Enumerations;


namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        #region Write XML Configuration 

        /// <summary>
        /// Writes the full configuration to fileName. XmlWriter.Create creates the file or
        /// overwrites an existing one. The using block disposes the writer, which flushes and
        /// closes the file before the method returns.
        /// </summary>
        public void WriteXmlConfig(XmlConfigurationSettings settings, string fileName)
        {
            // CheckCharacters is false, so text containing characters that are not valid in XML is
            // written instead of making the writer throw. The readers below turn the same check
            // off, so such files can still be loaded.
            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true, 
                NewLineOnAttributes = false,
                CheckCharacters = false
                
            };

            using (XmlWriter writer = XmlWriter.Create(fileName, xmlWriterSettings))
            {
                Save(settings).Save(writer);
            }
        }

        /// <summary>
        /// Produces the same XML as WriteXmlConfig, with the same writer settings, but returns it
        /// as a string. ReadXmlConfigString can take this string back.
        /// </summary>
        public string GetXmlString(XmlConfigurationSettings settings)
        {
            StringWriter stringWriter = new StringWriter();
            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                NewLineOnAttributes = false,
                CheckCharacters = false
            };

            using (XmlWriter writer = XmlWriter.Create(stringWriter, xmlWriterSettings))
            {
                Save(settings).Save(writer);
            }

            // ToString is called only after the using block, because disposing the XmlWriter
            // flushes its buffered output into the StringWriter. Read inside the block, the string
            // could be missing content.
            return stringWriter.ToString();
        }


        /// <summary>
        /// Builds the in-memory document that both writers serialize. The order of sections here
        /// sets their order in the file. The loaders look sections up by name, so reordering them
        /// does not affect reading.
        /// </summary>
        public XDocument Save(XmlConfigurationSettings settings)
        {
            // Not every entry is a single XElement. GenerateUserSectionsXML returns an array of
            // four elements, and GenerateVariablesXML yields nested sequences. LINQ to XML
            // flattens enumerable content, so all of these become direct children of the root,
            // which is where LoadSystemSettingsFromXml looks for them.
            var root = new XElement(SharedConstants.Root, new object[]
            {
                this.GenerateSystemSettingsXML(settings.SystemSettings), 
                this.GenerateUserSectionsXML(settings.SystemSettings),
                this.GenerateJogStepsXML(settings.JogSteps), 
                this.GenerateMacroHistoryXML(settings.TerminalMacroHistory), 
                this.GenerateUserMacrosXML(settings.UserMacros),  
                this.GenerateKeyboardShortCutsXML(settings.KeyboardShortcuts),
                this.GenerateAxisConfigXML(settings.AxesConfiguration),
                this.GenerateIOConfigXML(settings.IOConfiguration),
                this.GenerateProfileConfigXML(settings.MotorProfileConfiguration),
                this.GeneratePluginsXML(settings.InstalledPlugins),
                this.GenerateVariablesXML(settings.CustomVariables),
                this.GenerateCustomSequencesXML(settings.CustomSequences)
            });

            var xdocument = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                          new XComment("BrilaDex Config File"), root);
            return xdocument;
        }

        #endregion Write XML Configuration

        #region Read XML Methods

        /// <summary>
        /// Loads configuration from an XML string, such as one produced by GetXmlString, into
        /// settings. Unlike ReadXmlConfiguration there is no null guard here, and each loader
        /// dereferences settings, so the caller must pass a non-null object.
        /// </summary>
        public void ReadXmlConfigString(string xmlString, XmlConfigurationSettings settings)
        {
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.CheckCharacters = false;
            using (XmlReader reader = XmlReader.Create(new StringReader(xmlString), xmlReaderSettings))
            {
                // Skips the XML declaration, comments and whitespace so the reader is positioned
                // on the root element before the document is built.
                reader.MoveToContent();
                XDocument xDocument = XDocument.Load(reader);

                // The loaders run in a fixed order and each works on its own section.
                // LoadAxisConfigFromXml and LoadProfileConfigFromXml call into collections on
                // settings that they never create, so those collections must already exist.
                this.LoadSystemSettingsFromXml(xDocument, settings);
                this.LoadJogStepsFromXml(xDocument, settings);
                this.LoadMacroHistoryFromXml(xDocument, settings);
                this.LoadUserMacrosFromXml(xDocument, settings);
                this.LoadKeyboardShortCutsFromXml(xDocument, settings);
                this.LoadAxisConfigFromXml(xDocument, settings);
                this.LoadIOConfigFromXml(xDocument, settings);
                this.LoadProfileConfigFromXml(xDocument, settings);
                this.LoadPluginsFromXml(xDocument, settings);
                this.LoadVariablesFromXml(xDocument, settings);
                this.LoadCustomSequencesFromXml(xDocument, settings);
            }
        }

        /// <summary>
        /// Loads configuration from a file into settings. A null settings object, or a path that
        /// does not exist, returns silently and leaves everything unchanged. XML that cannot be
        /// parsed, or a loader that fails, raises an exception to the caller.
        /// </summary>
        public void ReadXmlConfiguration(string fileName, XmlConfigurationSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            // Runs the same load sequence as ReadXmlConfigString, but on a file reader. A change
            // to one method's loader list should be made in the other as well.
            if (File.Exists(fileName) == true)
            {                
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.CheckCharacters = false;
                using (XmlReader reader = XmlReader.Create(fileName, xmlReaderSettings))
                {
                    reader.MoveToContent();
                    XDocument xDocument = XDocument.Load(reader);

                    this.LoadSystemSettingsFromXml(xDocument, settings);
                    this.LoadJogStepsFromXml(xDocument, settings);
                    this.LoadMacroHistoryFromXml(xDocument, settings);
                    this.LoadUserMacrosFromXml(xDocument, settings);
                    this.LoadKeyboardShortCutsFromXml(xDocument, settings);
                    this.LoadAxisConfigFromXml(xDocument, settings);
                    this.LoadIOConfigFromXml(xDocument, settings);
                    this.LoadProfileConfigFromXml(xDocument, settings);
                    this.LoadPluginsFromXml(xDocument, settings);
                    this.LoadVariablesFromXml(xDocument, settings);
                    this.LoadCustomSequencesFromXml(xDocument, settings);
                }
            }
        }

        /// <summary>
        /// Restores the scalar system options. These come from the SystemSettings section and from
        /// four sibling sections written by GenerateUserSectionsXML. Most fields are assigned only
        /// when their element has non-empty text, so absent values keep what settings already held.
        /// </summary>
        private void LoadSystemSettingsFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            XElement systemSettings = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.SystemSettings);
            if (systemSettings.HasElements)
            {
                // Element, not ElementOrEmpty, is used for the language node. The stored text is
                // the string form of a CompositeID, written by GenerateSystemSettingsXML through
                // CompositeID.ParseFromUInt.
                XElement language = systemSettings.Element(SharedConstants.ConfigSettings.Language);
                string text = language.Value;
                uint languageId = 0u;
                if (!string.IsNullOrEmpty(text))
                {
                    CompositeID compositeID = CompositeID.ParseFromString(text);
                    languageId = compositeID.ID;
                }
                else
                {
                    // When no language is stored, the language is taken from the current thread's
                    // UI culture, mapped to a generic culture by the helper.
                    CultureInfo uiCultureInfo = Thread.CurrentThread.CurrentUICulture;
                    CultureInfo appCultureInfo = HelperMethods.GetGenericCulture(uiCultureInfo);
                    string[] inputDevice = appCultureInfo.Name.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    CultureInfo culture = appCultureInfo;

                    LanguageResource language1 = new LanguageResource(culture);
                    // A culture without an available language resource falls back to the
                    // parameterless LanguageResource, so languageId always comes from some
                    // resource.
                    if (!language1.IsAvailableLanguage)
                    {
                        language1 = new LanguageResource();
                    }

                    languageId = language1.LanguageId;
                }
                settings.SystemSettings.LanguageId = languageId;

                // An empty or missing element leaves HasInternet unchanged. Only non-empty text is
                // converted and assigned.
                var hasInternet = systemSettings
                                .ElementOrEmpty(SharedConstants.ConfigSettings.HasInternet).Value;
                if (!string.IsNullOrEmpty(hasInternet))
                {
                    settings.SystemSettings.HasInternet = HelperMethods.StringToBoolean(hasInternet);
                }

                string autoCheckUpdatesAtBeginning =
                    systemSettings.ElementOrEmpty(SharedConstants.ConfigSettings.AutoCheckUpdatesAtBeginning)
                        .Value;
                if (!string.IsNullOrEmpty(autoCheckUpdatesAtBeginning))
                {
                    settings.SystemSettings.AutoCheckUpdatesAtBeginning =
                        HelperMethods.StringToBoolean(autoCheckUpdatesAtBeginning);
                }

            }

            XElement recentProject = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.RecentProject);
            if (recentProject.HasElements)
            {
                string autoLoad =
                    recentProject.ElementOrEmpty(SharedConstants.ConfigSettings.AutoLoadLastProject)
                        .Value;
                if (!string.IsNullOrEmpty(autoLoad))
                {
                    settings.SystemSettings.AutoLoadLastProject = HelperMethods.StringToBoolean(autoLoad);
                }

            }

            XElement logSettings = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.ExceptionLog);
            if (logSettings.HasElements)
            {
                var exLogEnabled =
                    logSettings.ElementOrEmpty(SharedConstants.ConfigSettings.ExceptionLogEnabled)
                        .Value;
                if (!string.IsNullOrEmpty(exLogEnabled))
                {
                    settings.SystemSettings.ExceptionLogEnabled = HelperMethods.StringToBoolean(exLogEnabled);
                }

                // The current size is passed to GetDouble so that a missing or unreadable value
                // yields the existing size.
                double exLogSize =
                    logSettings.ElementOrEmpty(SharedConstants.ConfigSettings.ExceptionLogSize).Value.GetDouble(
                        settings.SystemSettings.ExceptionLogSize);

                // The size is assigned only when it differs from the current one by at least the
                // shared tolerance. For example, a stored 5 and a current 5.0 differ by 0 and
                // cause no assignment, which avoids replacing a value with one that is equal
                // within rounding.
                if (Math.Abs(exLogSize - settings.SystemSettings.ExceptionLogSize) >=
                    SharedConstants.DoubleValueDifference)
                {
                    settings.SystemSettings.ExceptionLogSize = exLogSize;
                }

            }

            XElement downloadSettings = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.DownloadSettings);
            if (downloadSettings.HasElements)
            {
                var path = downloadSettings.ElementOrEmpty(SharedConstants.ConfigSettings.DownloadPath).Value;
                if (!string.IsNullOrEmpty(path))
                {
                    // Environment variables in the stored path are expanded before they are kept.
                    // For example, a path beginning with %TEMP% becomes the real temp folder.
                    // GenerateUserSectionsXML writes the expanded path back, so the variable form
                    // is not kept after a save.
                    settings.SystemSettings.DownloadPath = Environment.ExpandEnvironmentVariables(path);
                }

            }

            XElement userSetting = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.UserSettings);
            if (userSetting.HasElements)
            {
                var scanSelected = userSetting.ElementOrEmpty(SharedConstants.ConfigSettings.ScanSelected)
                        .Value;
                if (!string.IsNullOrEmpty(scanSelected))
                {
                    settings.SystemSettings.ScanSelected = HelperMethods.StringToBoolean(scanSelected);
                }
                // These five flags use the two-argument StringToBoolean, which is passed the
                // current value. They are assigned every time the section exists, whatever the
                // element text is. What an empty or missing element produces is decided inside
                // that helper.
                settings.SystemSettings.ClearOnSelectProject =
                    HelperMethods.StringToBoolean(
                        userSetting
                            .ElementOrEmpty(SharedConstants.ConfigSettings.ClearOnSelect)
                            .Value, settings.SystemSettings.ClearOnSelectProject);

                settings.SystemSettings.AutoUnitConversion =
                   HelperMethods.StringToBoolean(
                       userSetting
                           .ElementOrEmpty(SharedConstants.ConfigSettings.AutoUnitConversion)
                           .Value, settings.SystemSettings.AutoUnitConversion);

                settings.SystemSettings.TransientOvertemperatureError =
                HelperMethods.StringToBoolean(
                    userSetting
                        .ElementOrEmpty(SharedConstants.ConfigSettings.TransientOvertemperature)
                        .Value, settings.SystemSettings.TransientOvertemperatureError);

                settings.SystemSettings.AnnounceTransientErrors =
                HelperMethods.StringToBoolean(
                    userSetting
                        .ElementOrEmpty(SharedConstants.ConfigSettings.AnnounceTransientErrors)
                        .Value, settings.SystemSettings.AnnounceTransientErrors);

                settings.SystemSettings.VerboseTransientErrors = 
                    HelperMethods.StringToBoolean(
                        userSetting.ElementOrEmpty(SharedConstants.ConfigSettings.VerboseTransientErrors)
                                   .Value, settings.SystemSettings.VerboseTransientErrors);

            }

        }

        /// <summary>
        /// Merges the Step elements into settings.JogSteps by Id instead of replacing the list.
        /// Steps that exist only in memory survive, and steps that match an Id get their value
        /// updated.
        /// </summary>
        private void LoadJogStepsFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            if (settings.JogSteps == null)
            {
                settings.JogSteps = new List<JogStep>();
            }

            XElement jogStepsElement = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.JogSteps);

            if (jogStepsElement.HasElements)
            {
                List<XElement> stepList = jogStepsElement.Elements(SharedConstants.ConfigSettings.Step).ToList();

                foreach (XElement element in stepList)
                {
                    uint id;
                    // The Id must parse as an unsigned integer and the value must be non-empty. If
                    // either check fails, the element is skipped without an error.
                    bool parsed = uint.TryParse(element.Attribute(SharedConstants.ConfigSettings.StepId).Value, out id);

                    string value = element.Attribute(SharedConstants.ConfigSettings.StepValue).Value;

                    if (parsed && !string.IsNullOrEmpty(value))
                    {
                        // The cast uses the default unchecked conversion, so an Id above
                        // int.MaxValue turns negative. For example, 4294967295 becomes -1.
                        int idx = (int)id;
                        // Merge example: the list holds Id 2 with "0.1" and the file has Id 2
                        // "0.5" and Id 7 "1". Step 2 is updated to "0.5" and a new step 7 is
                        // appended. If the file repeats an Id, the last element wins.
                        JogStep js = settings.JogSteps.FirstOrDefault(i => i.Id == idx);

                        if (js == null)
                        {
                            js = new JogStep();
                            js.Id = idx;
                            settings.JogSteps.Add(js);
                        }

                        js.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Load a collection of saved macros from xml
        /// </summary>
        /// <param name="xDocument">Xml document handler</param>
        /// <param name="settings">Configuration settings</param>
        private void LoadMacroHistoryFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            // The list is created if absent, but existing entries are kept. Loading into an
            // already populated settings object appends the file's entries after them, and
            // duplicates are kept.
            if (settings.TerminalMacroHistory == null)
            {
                settings.TerminalMacroHistory = new List<string>();
            }

            XElement macroHistory = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.MacroHistory);

            if (macroHistory.HasElements)
            {
                List<XElement> macroList = macroHistory.Elements(SharedConstants.ConfigSettings.Macro).ToList();

                foreach (XElement element in macroList)
                {
                    string file = element.Attribute(SharedConstants.ConfigSettings.File).Value;

                    // Only the File attribute is stored. Elements with an empty File attribute are
                    // dropped, so the order of the remaining entries follows the file.
                    if (!string.IsNullOrEmpty(file))
                    {
                        settings.TerminalMacroHistory.Add(file);
                    }
                }
            }
        }

        /// <summary>
        /// Load a collection of macros from xml
        /// </summary>
        /// <param name="xDocument">Xml document handler</param>
        /// <param name="settings">Configuration settings</param>
        private void LoadUserMacrosFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            if (settings.UserMacros == null)
            {
                settings.UserMacros = new List<UserMacro>();
            }

            XElement userMacros = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.UserMacros);

            if (userMacros.HasElements)
            {
                List<XElement> macroList = userMacros.Elements(SharedConstants.ConfigSettings.UserMacro).ToList();

                foreach (XElement element in macroList)
                {
                    string caption = element.Attribute(SharedConstants.ConfigSettings.Caption).Value;
                    string action = element.Attribute(SharedConstants.ConfigSettings.Action).Value;

                    // A macro needs both a caption and an action. Otherwise it is skipped. Valid
                    // macros are appended without any check for duplicates.
                    if (!string.IsNullOrEmpty(caption) && !string.IsNullOrEmpty(action))
                    {
                        var macro = new UserMacro() { Caption = caption, Action = action };
                        settings.UserMacros.Add(macro);
                    }
                }
            }
        }

        /// <summary>
        /// Load a collection of saved Plugins from XML
        /// </summary>
        /// <param name="xDocument">Xml document handler</param>
        /// <param name="settings">Configuration settings</param>
        private void LoadPluginsFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            // Reads the plugin list and keeps, for each UniqueID, only the highest version found.
            // When the section has elements, entries whose UniqueID does not appear in the file
            // are removed from InstalledPlugins, including ones that were already in the
            // dictionary.
            if (settings.InstalledPlugins == null)
            {
                settings.InstalledPlugins = new Dictionary<IPluginContext, bool>();
            }

            XElement pluginElements = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.Plugins);

            if (pluginElements.HasElements)
            {
                List<XElement> macroList = pluginElements.Elements(SharedConstants.ConfigSettings.Plugin).ToList();
                Dictionary <string, string> mostRecentPlugins = new Dictionary<string, string>();
                foreach (XElement element in macroList)
                {
                    string uniqueID = element.Attribute(SharedConstants.ConfigSettings.ID).Value;
                    string version = element.Attribute(SharedConstants.ConfigSettings.VERSION).Value;
                    string isEnabled = element.Attribute(SharedConstants.ConfigSettings.IS_ENABLE).Value;
                    bool enabledValue;
                    // The enabled flag accepts bool text in any letter case, such as "True" or
                    // "false". Failing that, it accepts an integer, where any value above zero
                    // means enabled: "1" is true, while "0" and "-3" are false. Text such as "yes"
                    // fails both parses and the entry is skipped.
                    bool parsed = bool.TryParse(isEnabled, out enabledValue);
                    if (!parsed)
                    {
                        int enabledNumber;
                        parsed = int.TryParse(isEnabled, out enabledNumber);
                        enabledValue = enabledNumber > 0;
                    }

                    if (!string.IsNullOrEmpty(uniqueID) && !string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(isEnabled) && parsed)
                    {
                        var context = new AbstractPluginContext();
                        context.UniqueID = uniqueID;
                        context.Version = version;
                        // Each entry gets a new AbstractPluginContext as its key. The indexer is
                        // used, so a key the dictionary considers equal has its flag overwritten
                        // instead of causing an exception.
                        settings.InstalledPlugins[context] = enabledValue;
                        
                        if (mostRecentPlugins.ContainsKey(context.UniqueID))
                        {
                            //Only use the most recent plugin version
                            if (new Version(context.Version).CompareTo(new Version(mostRecentPlugins[context.UniqueID])) == 1)
                            {
                                mostRecentPlugins[context.UniqueID] = context.Version;
                            }
                        }
                        else
                        {
                            mostRecentPlugins.Add(context.UniqueID, context.Version);
                        }
                    }
                }

                // Rebuilds the dictionary so it keeps only entries whose version string exactly
                // equals the winning version for their UniqueID. The settings property then refers
                // to a new dictionary instance.
                settings.InstalledPlugins = settings.InstalledPlugins.Where(plugin =>
                    mostRecentPlugins.ContainsKey(plugin.Key.UniqueID) &&
                    mostRecentPlugins[plugin.Key.UniqueID].Equals(plugin.Key.Version)).ToDictionary(k => k.Key, i => i.Value);
            }
        }

        /// <summary>
        /// Save a collection of Plugins to XML
        /// </summary>       
        /// <returns> Xml representation of the plugin list </returns>
        private XElement GeneratePluginsXML(Dictionary<IPluginContext, bool> plugins)
        {
            // Every entry is written, whether or not it is the most recent version. LINQ to XML
            // writes the bool flag as "true" or "false", which the loader's bool.TryParse accepts.
            return new XElement(SharedConstants.ConfigSettings.Plugins,
                                plugins.Select(plugin =>
                                           new XElement(SharedConstants.ConfigSettings.Plugin,
                                                            new XAttribute(SharedConstants.ConfigSettings.ID, plugin.Key.UniqueID),
                                                            new XAttribute(SharedConstants.ConfigSettings.VERSION, plugin.Key.Version),
                                                            new XAttribute(SharedConstants.ConfigSettings.IS_ENABLE, plugin.Value))));
        }


        /// <summary>
        /// Load a collection of saved Custom Variables from XML
        /// </summary>
        private void LoadVariablesFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            // Groups variables into an outer dictionary keyed by DataType and an inner dictionary
            // keyed by the variable's CompositeID. The outer dictionary is created if absent, and
            // existing entries are merged with, not cleared.
            if (settings.CustomVariables == null)
            {
                settings.CustomVariables = new Dictionary<DataType, Dictionary<CompositeID, CustomVariable>>();
            }

            XElement variablesElements = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.Variables);

            if (variablesElements.HasElements)
            {
                List<XElement> macroList = variablesElements.Elements(SharedConstants.ConfigSettings.Variable).ToList();
                foreach (XElement element in macroList)
                {
                    string dataType = element.Attribute(SharedConstants.ConfigSettings.DATATYPE).Value;
                    string id = element.Attribute(SharedConstants.ConfigSettings.VARIABLE_ID).Value;
                    string caption = element.Attribute(SharedConstants.ConfigSettings.Caption).Value;
                    string varValue = element.Attribute(SharedConstants.ConfigSettings.VALUE).Value;
                    string defaultValue = element.Attribute(SharedConstants.ConfigSettings.DEFAULTVALUE).Value;

                    // All five attributes must be non-empty. Enum.Parse is case-sensitive and
                    // throws on names that are not members, so a bad DataType or ParameterType
                    // value aborts the whole load.
                    if (!string.IsNullOrEmpty(dataType) && !string.IsNullOrEmpty(id) &&
                        !string.IsNullOrEmpty(caption) &&
                        !string.IsNullOrEmpty(varValue) && !string.IsNullOrEmpty(defaultValue))
                    {
                        CustomVariable resultVar = new CustomVariable((DataType)Enum.Parse(typeof(DataType), dataType), (ParameterType)Enum.Parse(typeof(ParameterType), id),
                                                                        caption, varValue, defaultValue);
                        // When the outer dictionary is empty, and when the type is new, the code
                        // does the same thing: it adds a new inner dictionary with this variable.
                        // Add cannot collide in either case because the inner dictionary is fresh.
                        if (settings.CustomVariables.Keys.Count == 0)  // Keys collection of the Dictionary is empty
                        {
                            settings.CustomVariables.Add(resultVar.Type, new Dictionary<CompositeID, CustomVariable>());
                            settings.CustomVariables[resultVar.Type].Add(resultVar.Id, resultVar);
                        }
                        else
                        {
                            if (settings.CustomVariables.Keys.Contains(resultVar.Type)) // This one checks if it has the type 
                            {
                                // For a type that already exists, the indexer replaces any
                                // variable with the same Id. For example, the sequence (A, Int),
                                // (B, Int), (A, Int) leaves the Int group with B and the second A.
                                settings.CustomVariables[resultVar.Type][resultVar.Id] = resultVar;
                            }
                            else  //if list of variables doesnt contain the type
                            {
                                settings.CustomVariables.Add(resultVar.Type, new Dictionary<CompositeID, CustomVariable>());
                                settings.CustomVariables[resultVar.Type].Add(resultVar.Id, resultVar);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save a collection of Custom Variables to XML
        /// </summary>       
        /// <returns> Xml representation of the Custom Variables list </returns>
        private XElement GenerateVariablesXML(Dictionary<DataType, Dictionary<CompositeID, CustomVariable>> variables)
        {
            // The nested Select produces a sequence of sequences, which LINQ to XML flattens. All
            // Variable elements therefore sit directly under the section, and the DataType
            // grouping survives only through each element's DATATYPE attribute, which the loader
            // uses to rebuild the groups.
            return new XElement(SharedConstants.ConfigSettings.Variables,
                                variables.Select(dataSet=>dataSet.Value.Select(variable =>
                                    new XElement(SharedConstants.ConfigSettings.Variable,
                                                    new XAttribute(SharedConstants.ConfigSettings.DATATYPE,
                                                                    variable.Value.Type.ToString()),
                                                    new XAttribute(SharedConstants.ConfigSettings.VARIABLE_ID,
                                                                    variable.Value.Id.ToString()),
                                                    new XAttribute(SharedConstants.ConfigSettings.Caption, variable.Value.Caption),
                                                    new XAttribute(SharedConstants.ConfigSettings.VALUE, variable.Value.Value),
                                                    new XAttribute(SharedConstants.ConfigSettings.DEFAULTVALUE, variable.Value.DefaultValue)))));
        }


        /// <summary>
        /// Load a collection of saved Custom Sequences from XML
        /// </summary>
        private void LoadCustomSequencesFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            // Appends each non-empty Filename to the existing list, in file order and without
            // removing duplicates.
            if (settings.CustomSequences == null)
            {
                settings.CustomSequences = new List<string>();
            }

            XElement sequencesElements = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.CustomSequences);

            if (sequencesElements.HasElements)
            {
                List<XElement> macroList = sequencesElements.Elements(SharedConstants.ConfigSettings.Sequence).ToList();
                foreach (XElement element in macroList)
                {
                    string fileName = element.Attribute(SharedConstants.ConfigSettings.Filename).Value;

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        settings.CustomSequences.Add(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Save a collection of Custom Sequences to XML
        /// </summary>       
        /// <returns> Xml representation of the Custom Sequences list </returns>
        private XElement GenerateCustomSequencesXML(List<string> sequences)
        {
            // Writes one Sequence element per file name, in list order. This is the shape
            // LoadCustomSequencesFromXml reads back.
            return new XElement(SharedConstants.ConfigSettings.CustomSequences,
                                sequences.Select(seq =>
                                    new XElement(SharedConstants.ConfigSettings.Sequence,
                                                    new XAttribute(SharedConstants.ConfigSettings.Filename,
                                                    seq))));
        }

        /// <summary>
        /// Passes the whole Axes section to LoadAxisConfiguration on the existing
        /// AxesConfiguration. The list is not created here, so it must be non-null before loading.
        /// </summary>
        private void LoadAxisConfigFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            XElement axesConfigurationElement = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.Axes);

            if (axesConfigurationElement.HasElements)
            {
                settings.AxesConfiguration.LoadAxisConfiguration(axesConfigurationElement);
            }
        }

        private void LoadIOConfigFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            XElement ioConfigurationElement = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.IO);
            if (ioConfigurationElement.HasElements)
            {
                // Unlike the list loaders, this replaces the I/O dictionary whenever the section
                // has elements. Pins held only in memory are discarded, while a missing section
                // leaves the current dictionary untouched.
                settings.IOConfiguration = new Dictionary<string, PinDescriptor>();

                List<XElement> pinList = ioConfigurationElement.Elements(SharedConstants.ConfigSettings.Pin).ToList();
                foreach (XElement element in pinList)
                {
                    string pin = element.Attribute(SharedConstants.ConfigSettings.PinID).Value;
                    string friendlyName = element.Attribute(SharedConstants.ConfigSettings.PinFriendlyName).Value;
                    string direction = element.Attribute(SharedConstants.ConfigSettings.PinDirection).Value;
                    string state = element.Attribute(SharedConstants.ConfigSettings.PinState).Value;

                    // The friendly name may be empty, but the pin, direction and state must not
                    // be.
                    if (!string.IsNullOrEmpty(pin) && !string.IsNullOrEmpty(direction) && !string.IsNullOrEmpty(state))
                    {
                        // Convert throws on text that is not a number. State must also fit an
                        // unsigned 32-bit value, so "-1" throws an OverflowException. Either
                        // exception stops the load. A repeated pin id keeps the last element
                        // through the indexer.
                        settings.IOConfiguration[pin] = new PinDescriptor
                        {
                            FriendlyName = friendlyName,
                            Direction = Convert.ToInt32(direction),
                            State = Convert.ToUInt32(state)
                        };
                    }
                }
            }
        }

        private void LoadProfileConfigFromXml(XDocument xDocument, XmlConfigurationSettings settings)
        {
            XElement profileConfigurationElement = xDocument.Root.ElementOrEmpty(SharedConstants.ConfigSettings.Profiles);
            if (profileConfigurationElement.HasElements)
            {
                // The TypeConverter registered for Profile turns each profile's XML text into a
                // Profile object.
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(Profile));

                List<XElement> profileList = profileConfigurationElement.Elements(SharedConstants.ConfigSettings.Profile).ToList();

                foreach (XElement element in profileList)
                {
                    string filename = element.Attribute(SharedConstants.ConfigSettings.ProfileFilename).Value;

                    if (!string.IsNullOrEmpty(filename))
                    {
                        XDocument profileDocument;
                        string fullPath = null;

                        // The stored name is tried first as a path, relative to the working
                        // directory when it is not absolute. Only if no such file exists is it
                        // treated as a bare name in the profiles folder.
                        if (File.Exists(filename))
                        {
                            fullPath = filename;
                            string profileXml = File.ReadAllText(filename);
                            profileDocument = XDocument.Parse(profileXml);
                        }
                        else
                        {
                            // Builds the default location: the profiles folder under the
                            // application base directory, plus the profile extension.
                            // GenerateProfileConfigXML computes the same path to decide when a
                            // bare name is enough. XDocument.Load throws if that file does not
                            // exist.
                            fullPath = System.IO.Path.Combine(
                                            System.IO.Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), 
                                            SharedConstants.ConfigSettings.ProfilesFolder, 
                                            filename + SharedConstants.ConfigSettings.ProfileExtension);

                            profileDocument = XDocument.Load(fullPath);
                        }

                        Profile profile = (Profile)converter.ConvertFromString(profileDocument.ToString());

                        if (profile != null)
                        {
                            // The profile is keyed by the path it was actually read from.
                            // Dictionary.Add throws on a key that is already present, so a profile
                            // listed twice, or one already loaded, aborts the load.
                            // MotorProfileConfiguration must already exist.
                            settings.MotorProfileConfiguration.Add(fullPath, profile);
                        }
                    }
                }
            }
        }

        #endregion Read XML Methods

        #region Generate XMLs

        private XElement GenerateSystemSettingsXML(SystemSettings systemSettings)
        {
            // The language id is written in CompositeID string form, which
            // LoadSystemSettingsFromXml turns back with CompositeID.ParseFromString. The two bool
            // values are written as "true" or "false".
            var language =
                new XElement(SharedConstants.ConfigSettings.SystemSettings, new object[]
                {
                    new XElement(SharedConstants.ConfigSettings.Language,
                                 CompositeID.ParseFromUInt(systemSettings.LanguageId)),
                                 new XElement(SharedConstants.ConfigSettings.HasInternet,
                                 systemSettings.HasInternet),
                                 new XElement(SharedConstants.ConfigSettings.AutoCheckUpdatesAtBeginning,
                                  systemSettings.AutoCheckUpdatesAtBeginning)
                });
            return language;
        }

        private XElement[] GenerateUserSectionsXML(SystemSettings systemSettings)
        {
            // Returns four separate sections instead of one wrapper. Save flattens them into
            // root-level siblings, matching the root-level lookups in LoadSystemSettingsFromXml.
            // The double log size is written in LINQ to XML's culture-independent form.
            return new[]
            {
                new XElement(SharedConstants.ConfigSettings.RecentProject,
                             new XElement(SharedConstants.ConfigSettings.AutoLoadLastProject, systemSettings.AutoLoadLastProject)),
                new XElement(SharedConstants.ConfigSettings.ExceptionLog,
                             new XElement(SharedConstants.ConfigSettings.ExceptionLogEnabled, systemSettings.ExceptionLogEnabled),
                             new XElement(SharedConstants.ConfigSettings.ExceptionLogSize, systemSettings.ExceptionLogSize)),
                new XElement(SharedConstants.ConfigSettings.DownloadSettings,
                             new XElement(SharedConstants.ConfigSettings.DownloadPath, systemSettings.DownloadPath)),
                new XElement(SharedConstants.ConfigSettings.UserSettings,
                             new XElement(SharedConstants.ConfigSettings.ScanSelected, systemSettings.ScanSelected),
                             new XElement(SharedConstants.ConfigSettings.ClearOnSelect, systemSettings.ClearOnSelectProject),
                             new XElement(SharedConstants.ConfigSettings.AutoUnitConversion, systemSettings.AutoUnitConversion),
                             new XElement(SharedConstants.ConfigSettings.TransientOvertemperature, systemSettings.TransientOvertemperatureError),
                             new XElement(SharedConstants.ConfigSettings.AnnounceTransientErrors, systemSettings.AnnounceTransientErrors),
                             new XElement(SharedConstants.ConfigSettings.VerboseTransientErrors, systemSettings.VerboseTransientErrors))
            };
        }

        /// <summary>
        /// Save a collection of jog steps to xml
        /// </summary>       
        /// <returns>Xml representation of the jog steps</returns>
        private XElement GenerateJogStepsXML(List<JogStep> jogSteps)
        {
            // Writes each step's Id and Value as attributes. The loader merges these back by Id.
            return new XElement(SharedConstants.ConfigSettings.JogSteps,
                                jogSteps.Select(ch =>
                                    new XElement(SharedConstants.ConfigSettings.Step,
                                                    new XAttribute(SharedConstants.ConfigSettings.StepId, ch.Id),
                                                    new XAttribute(SharedConstants.ConfigSettings.StepValue, ch.Value))));
        }

        /// <summary>
        /// Save macro history to xml
        /// </summary>   
        /// <returns> Xml representation of the macro history</returns>
        private XElement GenerateMacroHistoryXML(List<string> history)
        {
            // Writes history entries in list order. The loader appends them in the same order.
            return new XElement(SharedConstants.ConfigSettings.MacroHistory,
                                history.Select(ch => new XElement(SharedConstants.ConfigSettings.Macro,
                                                            new XAttribute(SharedConstants.ConfigSettings.File,
                                                                ch))));
        }

        /// <summary>
        /// Save a collection of macros to xml
        /// </summary>       
        /// <returns>Xml representation of the macros</returns>
        private XElement GenerateUserMacrosXML(List<UserMacro> macros)
        {
            // Writes every macro, but the loader drops any entry whose caption or action is empty.
            return new XElement(SharedConstants.ConfigSettings.UserMacros,
                                macros.Select(macro =>
                                    new XElement(SharedConstants.ConfigSettings.UserMacro,
                                                    new XAttribute(SharedConstants.ConfigSettings.Caption, macro.Caption),
                                                    new XAttribute(SharedConstants.ConfigSettings.Action, macro.Action))));
        }

        private XElement GenerateAxisConfigXML(List<ConfigMotor> axisCollection)
        {
            // The element content comes from the GenerateAxesConfigurationXml extension. The
            // loader passes the same element back to LoadAxisConfiguration.
            return new XElement(SharedConstants.ConfigSettings.Axes, axisCollection.GenerateAxesConfigurationXml());
        }

        private XElement GenerateIOConfigXML(Dictionary<string, PinDescriptor> ioCollection)
        {
            // The dictionary key becomes the pin id attribute, and direction and state are written
            // as numbers that the loader converts back with Convert.
            return new XElement(SharedConstants.ConfigSettings.IO,
                                ioCollection.Select(pin =>
                                    new XElement(SharedConstants.ConfigSettings.Pin,
                                                    new XAttribute(SharedConstants.ConfigSettings.PinID, pin.Key),
                                                    new XAttribute(SharedConstants.ConfigSettings.PinFriendlyName, pin.Value.FriendlyName),
                                                    new XAttribute(SharedConstants.ConfigSettings.PinDirection, pin.Value.Direction),
                                                    new XAttribute(SharedConstants.ConfigSettings.PinState, pin.Value.State)))
                               );
        }

        /// <summary>
        /// Writes a bare profile name when the profile lives at its default location, and the full
        /// stored path otherwise. The loader tries the value as a path first and then falls back to
        /// the profiles folder.
        /// </summary>
        private XElement GenerateProfileConfigXML(Dictionary<string, Profile> profiles)
        {
            return new XElement(SharedConstants.ConfigSettings.Profiles,
                                profiles.Select(profile =>
                                 {
                                     string filename = System.IO.Path.GetFileNameWithoutExtension(profile.Key);
                                     string expectedPath = System.IO.Path.Combine(
                                                     System.IO.Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory),
                                                     SharedConstants.ConfigSettings.ProfilesFolder,
                                                     filename + SharedConstants.ConfigSettings.ProfileExtension);
                                     // The comparison is between full paths and ignores letter
                                     // case. For example, a key inside the profiles folder with
                                     // the standard extension is written as just its name, such as
                                     // "Fast", while a key in some other folder is written
                                     // unchanged.
                                     if (!string.Equals(System.IO.Path.GetFullPath(expectedPath), System.IO.Path.GetFullPath(profile.Key), StringComparison.OrdinalIgnoreCase))
                                     {
                                         filename = profile.Key;
                                     }
                                     return new XElement(SharedConstants.ConfigSettings.Profile,
                                                            new XAttribute(SharedConstants.ConfigSettings.ProfileFilename, filename));
                                 }
                                                )
                               );
        }

        /// <summary>
        /// Save a collection of keyboard short cuts to xml
        /// </summary>       
        /// <returns>Xml representation of the keyboard short cuts</returns>
        private XElement GenerateKeyboardShortCutsXML(Dictionary<CompositeID, KeyboardShortcutInfo> shortcutInfos)
        {
            // Writes only the shortcut's modifier key, shortcut key and command id from each
            // value. The dictionary key itself is not written as a separate attribute.
            return new XElement(SharedConstants.ConfigSettings.ShortCuts,
                                    shortcutInfos.Select(info =>
                                        new XElement(SharedConstants.ConfigSettings.Shortcut,
                                                         new XAttribute(SharedConstants.ConfigSettings.MODIFIERKEY,
                                                                        info.Value.ModifierKey),
                                                         new XAttribute(SharedConstants.ConfigSettings.SHORTCUTKEY,
                                                                        info.Value.ShortcutKey),
                                                         new XAttribute(SharedConstants.ConfigSettings.COMMAND_ID,
                                                                        info.Value.Id))
                                             ));
        }

        #endregion Generate XMLs

        /// <summary>
        /// Pairs an arbitrary object with a list of names. Both references are fixed at
        /// construction and exposed read-only. Names returns the same list instance that was passed
        /// in, so changes made through either reference are visible through both.
        /// </summary>
        private class MemberMapping
        {
            private readonly List<string> _names;
            private readonly object _member;

            public MemberMapping(object member, List<string> names)
            {
                _member = member;
                _names = names;
            }

            public List<string> Names
            {
                get { return _names; }
            }

            public object Member
            {
                get { return _member; }
            }
        }
    }
}
