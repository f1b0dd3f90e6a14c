/*
 * Synchronises, writes and parses server-side configuration for the XmlConfig class.
 * ImportServerSettings loads a possibly damaged settings file through RestoreSettings and puts the
 * current curControls.ServerSettings values into its Config attributes and Server elements, then
 * returns whatever SaveXDoc produces. ExportServerSettings builds a document from a given
 * ServerConfig with SaveConfigSettings and writes it to disk as indented XML. ParseGCodeInitString
 * matches the shared gcodeInitCommandsReg pattern against a G-code init string and marks which
 * known codes appear, with their parameter values. ParseAllServers turns raw discovery results
 * with '&'-separated descriptors into ServerInfo entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using BrilaDex.GUI.Models;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Media3D;
using BrilaDex.GUI.Core;
using System.Text.RegularExpressions;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Constants;
using System.Xml;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        /// <summary>
        /// Imports server settings xml file into configurable ServerConfig config instance
        /// </summary>
        /// <remarks>Accepts malformed documents and restores it to a proper state by writing default values</remarks>
        public string ImportServerSettings(string filePath)
        {
            // Any non-critical failure, such as an unreadable file or an unexpected document
            // shape, is logged and turns into an empty string, so callers must treat an empty
            // result as a failed import.
            try
            {
                // Open XML file, handle invalid xml chars on stream reading, bypass validation by DTD
                XDocument doc = RestoreSettings(filePath);

                #region Config
                // If the document has no BrilaDexGUI root, Element returns null and the chained
                // call throws, which lands in the catch block; a missing Config child only skips
                // this section.
                XElement xmlConfigElem = doc.Element("BrilaDexGUI").Element("Config");
                if (xmlConfigElem != null)
                {
                    // Config attrs
                    if (xmlConfigElem.Attribute("CurDeviceIP") == null)
                    {
                        // Each of the three device attributes is added when absent and overwritten
                        // when present, so afterwards the file always holds the current in-memory
                        // device address, mask and gateway, whatever it held before.
                        xmlConfigElem.Add(new XAttribute("CurDeviceIP", curControls.ServerSettings.Device.CurDeviceIP));
                    }
                    else
                    {
                        xmlConfigElem.Attribute("CurDeviceIP").Value = curControls.ServerSettings.Device.CurDeviceIP;
                    }
                    if (xmlConfigElem.Attribute("CurDeviceMask") == null)
                    {
                        xmlConfigElem.Add(new XAttribute("CurDeviceMask", curControls.ServerSettings.Device.CurDeviceMask));
                    }
                    else
                    {
                        xmlConfigElem.Attribute("CurDeviceMask").Value = curControls.ServerSettings.Device.CurDeviceMask;
                    }
                    if (xmlConfigElem.Attribute("CurDeviceGate") == null)
                    {
                        xmlConfigElem.Add(new XAttribute("CurDeviceGate", curControls.ServerSettings.Device.CurDeviceGate));
                    }
                    else
                    {
                        xmlConfigElem.Attribute("CurDeviceGate").Value = curControls.ServerSettings.Device.CurDeviceGate;
                    }
                }
                #endregion Config

                #region Server
                XElement xmlServerElem = doc.Element("BrilaDexGUI").Element("Server");
                if (xmlServerElem != null)
                {
                    // DeviceLastUsed elem
                    if (xmlServerElem.Element("DeviceLastUsed") == null)
                    {
                        // The first six Server elements (DeviceLastUsed through ThcLastUsed)
                        // follow the same add-or-overwrite rule as the Config attributes, so their
                        // file values are replaced by the current settings.
                        xmlServerElem.Add(new XElement("DeviceLastUsed", curControls.ServerSettings.Server.DeviceLastUsed));
                    }
                    else
                    {
                        xmlServerElem.Element("DeviceLastUsed").Value = curControls.ServerSettings.Server.DeviceLastUsed;
                    }

                    // ClientPort elem
                    if (xmlServerElem.Element("ClientPort") == null)
                    {
                        xmlServerElem.Add(new XElement("ClientPort", curControls.ServerSettings.Server.ClientPort.ToString()));
                    }
                    else
                    {
                        xmlServerElem.Element("ClientPort").Value = curControls.ServerSettings.Server.ClientPort.ToString();
                    }

                    // DevicePins elem
                    if (xmlServerElem.Element("DevicePins") == null)
                    {
                        xmlServerElem.Add(new XElement("DevicePins", curControls.ServerSettings.Server.DevicePins));
                    }
                    else
                    {
                        xmlServerElem.Element("DevicePins").Value = curControls.ServerSettings.Server.DevicePins;
                    }

                    // SrvName elem
                    if (xmlServerElem.Element("SrvName") == null)
                    {
                        xmlServerElem.Add(new XElement("SrvName", curControls.ServerSettings.Server.SrvName));
                    }
                    else
                    {
                        xmlServerElem.Element("SrvName").Value = curControls.ServerSettings.Server.SrvName;
                    }

                    // CurDevLicenseRequestKey elem
                    if (xmlServerElem.Element("CurDevLicenseRequestKey") == null)
                    {
                        xmlServerElem.Add(new XElement("CurDevLicenseRequestKey", curControls.ServerSettings.Server.CurDevLicenseRequestKey));
                    }
                    else
                    {
                        xmlServerElem.Element("CurDevLicenseRequestKey").Value = curControls.ServerSettings.Server.CurDevLicenseRequestKey;
                    }

                    // ThcLastUsed elem
                    if (xmlServerElem.Element("ThcLastUsed") == null)
                    {
                        xmlServerElem.Add(new XElement("ThcLastUsed", curControls.ServerSettings.Server.ThcLastUsed));
                    }
                    else
                    {
                        xmlServerElem.Element("ThcLastUsed").Value = curControls.ServerSettings.Server.ThcLastUsed;
                    }

                    // PrepMoveStrategy elem
                    if (xmlServerElem.Element("PrepMoveStrategy") == null)
                    {
                        // From this element on, values are only added when missing and an existing
                        // element is left untouched, so the file keeps its own value. The enum is
                        // stored as its integer value, e.g. an enum member with value 2 is written
                        // as "2".
                        xmlServerElem.Add(new XElement("PrepMoveStrategy", ((int)curControls.ServerSettings.Server.PrepMoveStrategy).ToString()));
                    }

                    // UseSafeZ elem
                    if (xmlServerElem.Element("UseSafeZ") == null)
                    {
                        // Boolean ToString writes "True" or "False".
                        xmlServerElem.Add(new XElement("UseSafeZ", curControls.ServerSettings.Server.UseSafeZ.ToString()));
                    }

                    // SafeZHeight elem
                    if (xmlServerElem.Element("SafeZHeight") == null)
                    {
                        // Numbers are formatted with PMConstants.Culture so that the decimal
                        // separator in the file does not depend on the culture of the machine
                        // running the program.
                        xmlServerElem.Add(new XElement("SafeZHeight", curControls.ServerSettings.Server.SafeZHeight.ToString(PMConstants.Culture)));
                    }
                    
                    // IgnoreToolchange elem
                    if (xmlServerElem.Element("IgnoreToolchange") == null)
                    {
                        xmlServerElem.Add(new XElement("IgnoreToolchange", curControls.ServerSettings.Server.IgnoreToolchange.ToString()));
                    }

                    // FiringSparkPrepDelay elem
                    if (xmlServerElem.Element("FiringSparkPrepDelay") == null)
                    {
                        xmlServerElem.Add(new XElement("FiringSparkPrepDelay", curControls.ServerSettings.Server.FiringSparkPrepDelay.ToString(PMConstants.Culture)));
                    }

                    // FiringSparkDelay elem
                    if (xmlServerElem.Element("FiringSparkDelay") == null)
                    {
                        xmlServerElem.Add(new XElement("FiringSparkDelay", curControls.ServerSettings.Server.FiringSparkDelay.ToString(PMConstants.Culture)));
                    }

                    // ProbingPlateHeight elem
                    if (xmlServerElem.Element("ProbingPlateHeight") == null)
                    {
                        xmlServerElem.Add(new XElement("ProbingPlateHeight", curControls.ServerSettings.Server.ProbingPlateHeight.ToString(PMConstants.Culture)));
                    }

                    // ProbingSpeed elem
                    if (xmlServerElem.Element("ProbingSpeed") == null)
                    {
                        xmlServerElem.Add(new XElement("ProbingSpeed", curControls.ServerSettings.Server.ProbingSpeed.ToString(PMConstants.Culture)));
                    }

                    // G92Persistence elem
                    if (xmlServerElem.Element("G92Persistence") == null)
                    {
                        // G92Persistence is passed as element content directly, without explicit
                        // formatting, unlike the numeric elements above.
                        xmlServerElem.Add(new XElement("G92Persistence", curControls.ServerSettings.Server.G92Persistence));
                    }
                }
                #endregion Server

                // The repaired document goes to SaveXDoc, and its string result becomes the return
                // value of the whole import.
                return SaveXDoc(doc);
            }
            catch (Exception ex)
            {
                // Critical exceptions, as judged by HelperMethods.IsCriticalException, are
                // rethrown with their stack intact rather than logged and swallowed.
                if (HelperMethods.IsCriticalException(ex))
                {
                    throw;
                }
                PMExceptionHandler.AddExceptionToLog(ex, PMExceptionHandler.Level.FullEx, "");
                return string.Empty;
            }
        }

        /// <summary>
        /// Serializes ServerConfig instance to xml file
        /// </summary>
        public bool ExportServerSettings(ServerConfig config, string fileName)
        {
            try
            {
                // The document is built from the config argument, not from curControls, so the
                // caller decides which settings get exported.
                XDocument document = SaveConfigSettings(config); // create a document populated with the settings

                if (!File.Exists(fileName))
                {
                    // The stream returned by File.Create is closed at once, so its handle is
                    // released before the FileStream below opens the same path.
                    File.Create(fileName).Close();
                }

                // FileMode.Create truncates an existing file, so a shorter document leaves no
                // trailing bytes from earlier content.
                using (FileStream filestream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    XmlWriterSettings writerSettings = new XmlWriterSettings();
                    // The XML declaration is kept and the output indented, so the exported file is
                    // well-formed standalone XML that is also readable by hand.
                    writerSettings.OmitXmlDeclaration = false;
                    writerSettings.Indent = true;

                    using (XmlWriter writer = XmlWriter.Create(filestream, writerSettings))
                    {
                        // The writer is disposed before the FileStream, which flushes all buffered
                        // XML into the stream before the stream closes.
                        document.WriteTo(writer);
                    }
                }
                // True is returned only after the write has completed without an exception; any
                // non-critical failure gives false.
                return true;
            }
            catch (Exception ex)
            {
                if (HelperMethods.IsCriticalException(ex))
                {
                    throw;
                }
                PMExceptionHandler.AddExceptionToLog(ex, PMExceptionHandler.Level.FullEx, "");
                return false;
            }
        }

        /// <summary>
        /// Parses GCode init string into set of individual variables
        /// </summary>
        public ObservableCollection<InitStringParam> ParseGCodeInitString(string initString, PmControls controls)
        {
            // Initialize all properties
            ObservableCollection<InitStringParam> initParameters = new ObservableCollection<InitStringParam>()
            {
                new InitStringParam("G20", false, ParamGroup.ModalMotionMode),      // In = Inch
                new InitStringParam("G21", false, ParamGroup.ModalMotionMode),      // mm = Millimeter
                new InitStringParam("G17", false, ParamGroup.WorkPlane),            // X-Y Plane
                new InitStringParam("G18", false, ParamGroup.WorkPlane),            // Z-X Plane
                new InitStringParam("G19", false, ParamGroup.WorkPlane),            // Y-Z Plane
                new InitStringParam("G94", false, ParamGroup.LengthUnit),           // Feed per Minute
                new InitStringParam("G95", false, ParamGroup.LengthUnit),           // Feed per Revolution
                new InitStringParam("G40", false, ParamGroup.CutterRadius),         // Cutter compensation OFF
                new InitStringParam("G41", false, ParamGroup.CutterRadius),         // Left Cutter Compensation
                new InitStringParam("G42", false, ParamGroup.CutterRadius),         // Right Cutter Compensation
                new InitStringParam("G54", false, ParamGroup.CoordSystem),          // Selects Coordinate system #1
                new InitStringParam("G55", false, ParamGroup.CoordSystem),          // Selects Coordinate system #2
                new InitStringParam("G56", false, ParamGroup.CoordSystem),          // Selects Coordinate system #3
                new InitStringParam("G57", false, ParamGroup.CoordSystem),          // Selects Coordinate system #4
                new InitStringParam("G58", false, ParamGroup.CoordSystem),          // Selects Coordinate system #5
                new InitStringParam("G59", false, ParamGroup.CoordSystem),          // Selects Coordinate system #6
                new InitStringParam("G61", false, ParamGroup.PathMode),             // Exact Path mode
                new InitStringParam("G62", false, ParamGroup.PathMode),             // Automatic Corner Override
                new InitStringParam("G64", false, ParamGroup.PathMode),             // Path Blending with tolerance
                new InitStringParam("G90", false, ParamGroup.ModalMotionMode),      // Absolute Positions
                new InitStringParam("G110", false, ParamGroup.LinePositionMode),    // Polar inserts coordinates of line in cylindric system
                new InitStringParam("G111", false, ParamGroup.LinePositionMode),    // Cartesian inserts coordinates of line in Декартове system
                new InitStringParam("G210", false, ParamGroup.ArcPositionMode),     // Polar inserts coordinates of circle center point (Arc) in cylindric system
                new InitStringParam("G211", false, ParamGroup.ArcPositionMode)      // Cartesian inserts coordinates of circle center point (Arc) in karthesian system
            };

            // For a null or empty string the caller still gets the full list of 24 known codes,
            // each with IsDefined false, so the result never depends on the input being valid.
            if (string.IsNullOrEmpty(initString))
            {
                PMExceptionHandler.LogMessage("XmlConfig.ParseGCodeInitString - Invalid param 'initString', empty or null!", PMExceptionHandler.Level.WarnEx, "XmlConfig - General");
                return initParameters;
            }

            // The regex is matched repeatedly across the string: group 1 holds the G code, and
            // groups 2 and 3 hold repeated captures of parameter names and their values.
            Match m = gcodeInitCommandsReg.Match(initString);
            if (!m.Success)
            {
                // A string with no match at all is logged as a warning, and the untouched default
                // list is returned just as for empty input.
                PMExceptionHandler.LogMessage(String.Format("XmlConfig.ParseGCodeInitString - Couldn't parse init string '{0}'!", initString), PMExceptionHandler.Level.WarnEx, "XmlConfig - General");
                return initParameters;
            }
            // Each further match is a separate command. Codes not in the list are skipped without
            // notice, and a code that appears twice is marked again, with later parameter values
            // overwriting earlier ones.
            while (m.Success)
            {
                string curCode = m.Groups[1].Value;
                foreach (InitStringParam gp in initParameters)
                {
                    // The comparison ignores case, so "g21" in the init string marks the G21
                    // entry.
                    if (gp.Code.Equals(curCode, StringComparison.OrdinalIgnoreCase))
                    {
                        gp.IsDefined = true;
                        if (m.Groups[2].Success)
                        {
                            // Group 3 captures are read at the same index as group 2, pairing each
                            // parameter name with its value; e.g. if group 2 captured "P" and
                            // group 3 "0.01" for G64, then Parameters["P"] becomes 0.01.
                            for (int i = 0; i < m.Groups[2].Captures.Count; i++)
                            {
                                string code = m.Groups[2].Captures[i].Value;
                                // A value that HelperMethods.GetDouble cannot read becomes
                                // PMConstants.DoubleDefaultValue instead of failing the whole
                                // parse.
                                double value = HelperMethods.GetDouble(m.Groups[3].Captures[i].Value,
                                    PMConstants.DoubleDefaultValue);
                                // The indexer assignment adds a new key or replaces an existing
                                // one, so a repeated parameter name keeps its last value.
                                gp.Parameters[code] = value;
                            }
                        }
                    }
                }
                m = m.NextMatch();
            }
            return initParameters;
        }

        /// <summary>
        /// Parses collection of found, responded, servers into user-friendly collection
        /// </summary>
        public List<ServerInfo> ParseAllServers(List<ServerInstance> srvFound)
        {
            // An empty input list gives an empty result; the list is built fresh on each call.
            List<ServerInfo> servers = new List<ServerInfo>();

            if (srvFound.Count > 0)
            {
                foreach (ServerInstance si in srvFound)
                {
                    ServerInfo srv = new ServerInfo();
                    // Split descr and fill corresponding fields
                    string[] descrArray = si.Descriptor.Split(new char[] { '&' });
                    // Entries with fewer parts than PMConstants.ServerDescriptorsCount are dropped
                    // without logging. Parts beyond the fourth are never read.
                    if (descrArray.Length >= PMConstants.ServerDescriptorsCount)
                    {
                        // Address and DNS name come from the discovery result itself, while the
                        // other fields come only from the descriptor text.
                        srv.IpAddress = si.IpAddress;
                        srv.DnsName = si.DnsName;
                        srv.Name = descrArray[0];
                        srv.Version = descrArray[1];
                        // A non-numeric port or client count becomes 0 rather than rejecting the
                        // server, e.g. "abc" gives Port 0.
                        srv.Port = UtilityMethods.GetInt32(descrArray[2], 0);
                        srv.ClientsConnected = UtilityMethods.GetInt32(descrArray[3], 0);
                        
                        servers.Add(srv);
                    }
                }
            }
            return servers;
        }
    }
}
