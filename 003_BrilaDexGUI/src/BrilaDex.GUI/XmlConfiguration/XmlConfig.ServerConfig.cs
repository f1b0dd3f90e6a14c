/*
 * Builds a ServerConfig from the text of a client configuration XML file. GetServerConfig parses
 * the string into an XDocument and finds the xms.configuration element under the first
 * configuration element. From there it copies pin descriptors, server options, the default
 * device's network, axis and motor settings, and spindle settings into one new object. Element
 * parsing goes to ConfigXmlObjectFactory and text-to-value conversion to UtilityMethods. Settings
 * that are absent, or whose numbers fail the sentinel checks, keep whatever ServerConfig's
 * constructor set. Several distances are unit-converted through the instance fields _pmControls
 * and _outDistanceUnits, so those must be set before the call.
 */
namespace BrilaDex.GUI.XmlConfiguration
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using GalaSoft.MvvmLight.Messaging;

    using CommonServiceLocator;

    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Enumerations;
    using BrilaDex.GUI.Helpers;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.ViewModels;
    using BrilaDex.GUI.XmlConfiguration;
    public partial class XmlConfig
    {

        /// <summary>
        /// Takes the whole XML document as a string and returns a new ServerConfig. Malformed XML
        /// makes XDocument.Load throw, and that exception reaches the caller.
        /// </summary>
        public ServerConfig GetServerConfig(string configString)
        {
            // Starts from the constructor defaults; every block below overwrites a default only
            // when its element is present and its value passes that block's check.
            ServerConfig serverConfig = new ServerConfig();

            // Needed to deal with crippled DTD embedded in client config file
            XmlReaderSettings settings = new XmlReaderSettings();
            // Lets the reader accept a DTD in the document instead of rejecting the file.
            settings.ProhibitDtd = false;
            // The DTD is tolerated but never used to validate the content.
            settings.ValidationType = ValidationType.None;
            // With no resolver, external resources the DTD refers to are not fetched.
            settings.XmlResolver = null;

            // Load XML tree
            XmlReader xml = XmlReader.Create(new StringReader(configString), settings);
            // Declared outside the try so the loaded tree is still in scope after the finally
            // block.
            XDocument doc;
            try
            {
                // Load reads the entire reader into memory, so the reader can be disposed as soon
                // as this returns.
                doc = XDocument.Load(xml);
            }
            finally
            {
                // Runs even when Load throws, so the reader and its StringReader are released on
                // bad input too.
                if (xml != null)
                {
                    ((IDisposable)xml).Dispose();
                }
            }
            // Descendants() on the document includes the root element, so the first element named
            // configuration in document order is used; a configuration root element is therefore
            // found itself. Both lookups assume their element exists: without it, the next member
            // access throws a NullReferenceException.
            XElement root = (from t in doc.Descendants()
                             where t.Name == "configuration"
                             select t).FirstOrDefault();

            // Get device/server configuration
            XElement configRoot = (from t in root.Elements()
                                   where t.Name == "xms.configuration"
                                   select t).FirstOrDefault();

            // Get pin configuration
            List<XElement> pinRoots = configRoot.Elements("pin").ToList();
            // Each pin element under xms.configuration becomes one descriptor, keyed by its mapped
            // name.
            int pinRootCount = pinRoots.Count();
            for (int i = 0; i < pinRootCount; i++)
            {
                // Pins are processed in document order.
                XElement pin = pinRoots[i];
                // The factory returns null for a pin it cannot build, and such pins are skipped.
                PinDescriptor pinDesc = ConfigXmlObjectFactory.LoadPinDescriptor(pin);
                if (pinDesc == null)
                {
                    // A skipped pin leaves no entry in either pin collection.
                    continue;
                }

                // Receives the enum value matched to the pin's configured name.
                System.Enum enumPinName;
                // Only pin names in the PMConstants mapping are kept; unknown names are dropped
                // without error.
                if (PMConstants.ConfigPinNameToMacrosPinNameMapping.TryGetValue(pinDesc.Name, out enumPinName) == false)
                {
                    continue;
                }
                else
                {
                    // Renames the descriptor to the enum member's name, so the collections below
                    // are keyed by that name and not by the name written in the XML.
                    pinDesc.Name = enumPinName.ToString();
                }

                // The same descriptor instance is stored as both an input and an output pin, so a
                // later change made through one collection is visible through the other.
                serverConfig.Device.InputPins.Add(pinDesc.Name, pinDesc);
                // Uses the key already renamed above, the same key as the input entry.
                serverConfig.Device.OutputPins.Add(pinDesc.Name, pinDesc);
            }

            // Get server info
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("curDevLicenseRequestKey")?.Value))
            {
                // Stored only when the element has non-empty text; otherwise the default remains.
                serverConfig.Server.CurDevLicenseRequestKey = configRoot.Element("server")?.Element("curDevLicenseRequestKey")?.Value;
            }


            // The server element is looked up again by each expression below; each ?. chain yields
            // null when server or the child is missing.
            if (configRoot.Element("server") != null)
            {

                // Checks only for null, so an empty timeSlice still reaches SafeLoadDouble.
                if (configRoot.Element("server")?.Element("timeSlice")?.Value != null)
                {
                    // The parsed value is stored without a sentinel check, so unparseable text
                    // stores PMConstants.DoubleDefaultValue. A top-level timeSlice handled later
                    // overwrites this value.
                    serverConfig.Device.TimeSlice = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("timeSlice")?.Value, PMConstants.DoubleDefaultValue);
                }


                // Again only a null check, so an empty sendStat still goes through GetBoolValue.
                if (configRoot.Element("server")?.Element("sendStat")?.Value != null)
                {
                    // Unlike most flags below, this call passes true as GetBoolValue's second
                    // argument; g92Persistence is the only other one.
                    serverConfig.Server.SendStat = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("sendStat")?.Value, true);
                }


            }


            // Get the strings necessary for safe PP loading
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("thcLastUsed")?.Value))
            {
                // The string settings here are copied verbatim; no parsing or validation is done.
                serverConfig.Server.ThcLastUsed = configRoot.Element("server")?.Element("thcLastUsed")?.Value;
            }


            // Empty text is treated like a missing element and keeps the default.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("deviceLastUsed")?.Value))
            {
                // Copied as raw text.
                serverConfig.Server.DeviceLastUsed = configRoot.Element("server")?.Element("deviceLastUsed")?.Value;
            }


            // Kept as one unparsed string; it is not split into pin descriptors here.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("devicePins")?.Value))
            {
                // Copied as raw text.
                serverConfig.Server.DevicePins = configRoot.Element("server")?.Element("devicePins")?.Value;
            }


            // Copied as raw text.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("gcodeInitString")?.Value))
            {
                // Copied as raw text.
                serverConfig.Server.GCodeInitString = configRoot.Element("server")?.Element("gcodeInitString")?.Value;
            }


            // The boolean flags from here to g92Persistence share one pattern: non-empty text goes
            // through GetBoolValue, and empty or missing text keeps the default.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("ignoreToolchange")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.IgnoreToolchange = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("ignoreToolchange")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("ignoreZMoves")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.IgnoreZMoves = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("ignoreZMoves")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("stopOnToolChange")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.StopOnToolChange = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("stopOnToolChange")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("useSafeZ")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.UseSafeZ = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("useSafeZ")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("useGCodeCaching")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.UseGCodeCaching = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("useGCodeCaching")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("ignoreUnknownCodes")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.IgnoreUnknownCodes = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("ignoreUnknownCodes")?.Value);
            }


            // Same pattern as ignoreToolchange.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("oxyAutoprobing")?.Value))
            {
                // Called with only the value argument.
                serverConfig.Server.OxyAutoprobing = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("oxyAutoprobing")?.Value);
            }


            // Same pattern as the other flags, but with the extra true argument also used for
            // sendStat.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("g92Persistence")?.Value))
            {
                // Called with true as the second argument.
                serverConfig.Server.G92Persistence = UtilityMethods.GetBoolValue(configRoot.Element("server")?.Element("g92Persistence")?.Value, true);
            }


            // One scratch variable holds each parsed double in turn; each block sets it before
            // testing it.
            double convertedValue;
            // timeSlice directly under xms.configuration, not under server. Because it runs after
            // the server block, it wins when both are present.
            if (!string.IsNullOrEmpty(configRoot.Element("timeSlice")?.Value))
            {
                // As above, the parsed value is stored without a sentinel check.
                serverConfig.Device.TimeSlice = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("timeSlice")?.Value, PMConstants.DoubleDefaultValue);
            }
            // Requires only that the element exists; its text is then parsed.
            if (configRoot.Element("server")?.Element("clientPort") != null)
            {
                // GetInt32 is given PMConstants.Int32DefaultValue as the value to report for text
                // it cannot use.
                int port = UtilityMethods.GetInt32(configRoot.Element("server").Element("clientPort").Value, PMConstants.Int32DefaultValue);
                // Returning the sentinel means "no usable port", so the default ClientPort
                // remains. A configured port that equals the sentinel is also ignored.
                if (port != PMConstants.Int32DefaultValue)
                {
                    // Set only for a parsed port that differs from the sentinel.
                    serverConfig.Server.ClientPort = port;
                }
            }
            // The double settings below share a sentinel rule: SafeLoadDouble returns
            // DoubleDefaultValue for text it cannot read, and a value is kept only when it exceeds
            // that default by more than double.Epsilon. Values at or below the default therefore
            // keep the existing setting.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("safeZHeight")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("safeZHeight")?.Value, PMConstants.DoubleDefaultValue);
                // Strictly greater than the sentinel; equal or smaller values fall through.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Read in _outDistanceUnits and converted into the client's current distance
                    // units before storing.
                    serverConfig.Server.SafeZHeight = _pmControls.ConvertControlValue(_outDistanceUnits, _pmControls.ClientSettings.System.DistanceUnits, convertedValue);
                }
            }


            // Same sentinel rule; the delay is stored as read, with no unit conversion.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("firingSparkDelay")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("firingSparkDelay")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Stored as read, without unit conversion.
                    serverConfig.Server.FiringSparkDelay = convertedValue;
                }
            }
            // Same sentinel rule as firingSparkDelay, also without unit conversion.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("firingSparkPrepDelay")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("firingSparkPrepDelay")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Stored as read, without unit conversion.
                    serverConfig.Server.FiringSparkPrepDelay = convertedValue;
                }
            }


            // Same sentinel rule; this height is unit-converted like safeZHeight.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("probingPlateHeight")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("probingPlateHeight")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Converted from _outDistanceUnits to the client's distance units.
                    serverConfig.Server.ProbingPlateHeight = _pmControls.ConvertControlValue(_outDistanceUnits, _pmControls.ClientSettings.System.DistanceUnits, convertedValue);
                }
            }


            // Same sentinel rule; the speed goes through the same distance-unit conversion.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("probingSpeed")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("probingSpeed")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Converted with the same distance-unit call as the heights.
                    serverConfig.Server.ProbingSpeed = _pmControls.ConvertControlValue(_outDistanceUnits, _pmControls.ClientSettings.System.DistanceUnits, convertedValue);
                }
            }


            // Copied as raw text; the ordering string is not interpreted here.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("prepMoveOrder")?.Value))
            {
                // Copied as raw text.
                serverConfig.Server.PrepMoveOrder = configRoot.Element("server")?.Element("prepMoveOrder")?.Value;
            }


            // Stored as an enum from its integer value.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("prepMoveStrategy")?.Value))
            {
                // Holds the parsed integer for the cast below.
                int iStrat;
                // Non-integer text fails TryParse and leaves PrepMoveStrategy unchanged.
                if (int.TryParse(configRoot.Element("server")?.Element("prepMoveStrategy")?.Value, out iStrat))
                {
                    // A C# enum cast does not check range, so any integer is stored, including one
                    // with no named PrepMoveStrategy member.
                    serverConfig.Server.PrepMoveStrategy = (PrepMoveStrategy)iStrat;
                }
            }


            // Non-empty text is parsed as an integer.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("lookAhead")?.Value))
            {
                // Unlike clientPort, the result is stored without comparing it against
                // Int32DefaultValue.
                serverConfig.Server.LookAhead = UtilityMethods.GetInt32(configRoot.Element("server")?.Element("lookAhead")?.Value, PMConstants.Int32DefaultValue);
            }


            // The prepMove element fills PrepMoveFeedrate under the same sentinel rule and
            // distance-unit conversion.
            if (!string.IsNullOrEmpty(configRoot.Element("server")?.Element("prepMove")?.Value))
            {
                // Parses the text, with DoubleDefaultValue as the fallback.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("server")?.Element("prepMove")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Converted from _outDistanceUnits to the client's distance units.
                    serverConfig.Server.PrepMoveFeedrate = _pmControls.ConvertControlValue(_outDistanceUnits, _pmControls.ClientSettings.System.DistanceUnits, convertedValue);
                }
            }


            // Device data loads only when xms.configuration has both a devices element and a
            // defaultDevice element; the devices element is tested for presence only.
            if (configRoot.Element("devices") != null && configRoot.Element("defaultDevice") != null)
            {
                // An empty defaultDevice name skips the whole device section.
                if (!string.IsNullOrEmpty(configRoot.Element("defaultDevice")?.Value))
                {
                    // Find the devices node and iterate over its devices to find a device
                    // that matches the default device string
                    IEnumerable<XElement> deviceNodes = from t in doc.Descendants("device")
                                                        select t;

                    // Visits every device element anywhere in the document, not only those under
                    // devices. Every matching device is applied in turn, so with duplicates the
                    // last one in document order overwrites the earlier ones.
                    foreach (XElement deviceNode in deviceNodes)
                    {
                        // We are inside a device node
                        // Search the children for the configuration node
                        XElement devNode = (from t in deviceNode.Elements()
                                            where t.Name == "configuration"
                                            select t).FirstOrDefault();

                        // Device elements without a configuration child are passed over.
                        if (devNode != null)
                        {
                            // Matches by exact, case-sensitive comparison of the device's name
                            // text with the defaultDevice text.
                            if (!string.IsNullOrEmpty(devNode.Element("name")?.Value) &&
                                devNode?.Element("name")?.Value == configRoot.Element("defaultDevice")?.Value)
                            {
                                // The device's inner configuration element holds JSON text;
                                // GetValidString prepares it before it is deserialized into a
                                // RootObject.
                                RootObject deviceCache = JsonNetWrapper.DeserializeStringToObject<RootObject>(UtilityMethods.GetValidString(devNode?.Element("configuration")?.Value));
                                // Applies the cached device data before the IP, mask, gate, axis
                                // and motor values below, so those later assignments take
                                // precedence.
                                serverConfig.Device.UpdateFromDeviceCache(deviceCache.device);
                                // HardwarePinSettings is a child of the device's configuration
                                // element, while the network settings below come from
                                // deviceconfig, a child of the device element itself.
                                XElement deviceConfigNode = (from t in devNode.Elements()
                                                             where t.Name == "HardwarePinSettings"
                                                             select t).FirstOrDefault();

                                // Load device configuration
                                serverConfig.Device.CurDeviceIP = UtilityMethods.GetValidatedIpString(deviceNode.Element("deviceconfig")?.Element("ip")?.Value, PMConstants.DefaultIPAddress);

                                // As with the IP, an address that fails validation or is missing
                                // falls back to the PMConstants default.
                                serverConfig.Device.CurDeviceMask = UtilityMethods.GetValidatedIpString(deviceNode.Element("deviceconfig")?.Element("mask")?.Value, PMConstants.DefaultIPMask);

                                // Same validation and fallback, using the default gateway
                                // constant.
                                serverConfig.Device.CurDeviceGate = UtilityMethods.GetValidatedIpString(deviceNode.Element("deviceconfig")?.Element("gate")?.Value, PMConstants.DefaultIPGate);

                                // If there is a group of DeviceAxisSetting nodes
                                if (deviceConfigNode != null && deviceConfigNode.Elements("DeviceAxisSetting").Any())
                                {
                            // Rebuilding the axes happens only when at least one DeviceAxisSetting
                            // exists; otherwise the axes and motors from the device cache remain.
                            serverConfig.Device.Axes = new List<ConfigAxis>();
                            // Fills every slot from 0 to MaxAxisCount - 1, so Axes[id] can be
                            // indexed directly for any id below the limit.
                            for (int axisId = 0; axisId < PMConstants.MaxAxisCount; axisId++)
                            {
                                // The placeholder axis has default settings.
                                serverConfig.Device.Axes.Add(new ConfigAxis());
                                // The placeholder's ID matches its index.
                                serverConfig.Device.Axes[axisId].ID = axisId;
                            }

                            // The motor collection is replaced, discarding any motors set by
                            // UpdateFromDeviceCache.
                            serverConfig.Device.Motors = new ObservableCollection<ConfigMotor>();
                            // We have the configuration node, start loading devices (motors)
                            IEnumerable<XElement> motors = from t in configRoot.Descendants("motor")
                                                           select t;

                            // Motors come from every motor element under xms.configuration, not
                            // from the matched device node.
                            foreach(XElement motor in motors)
                            {
                                // Each motor element is turned into a ConfigMotor by the factory.
                                ConfigMotor motorObj = ConfigXmlObjectFactory.LoadMotor(motor);
                                        // Added without a null check on the factory result.
                                        serverConfig.Device.Motors.Add(motorObj);
                                    }

                                    // Marks every motor as unmapped before the axis loop, so only
                                    // motors matched below end up with an axis.
                                    foreach (ConfigMotor motor in serverConfig.Device.Motors)
                                    {
                                        // Int32DefaultValue serves as the "no axis" marker.
                                        motor.MappedToAxis = PMConstants.Int32DefaultValue;
                                    }

                                    // Each setting replaces one placeholder axis and may map
                                    // motors to it.
                                    foreach (XElement devAxisConfig in deviceConfigNode.Elements("DeviceAxisSetting"))
                                    {
                                        // The axis ID comes from the XML, so it decides which slot
                                        // this axis fills.
                                        ConfigAxis axis = ConfigXmlObjectFactory.LoadAxis(devAxisConfig);

                                        // Assign the axis to a motor
                                        if (axis.ID < PMConstants.MaxAxisCount)
                                        {
                                            // Set this axis to be at the axis id of this axis object
                                            serverConfig.Device.Axes[axis.ID] = axis;

                                            // Example: an axis with ID 2 whose MappedAxisId text
                                            // is "0" gives the motor with MotorID 0 a MappedToAxis
                                            // of 2. Several motors with the same MotorID would all
                                            // be mapped.
                                            foreach (ConfigMotor motor in serverConfig.Device.Motors)
                                        {
                                            // The MappedAxisId text is compared with each motor's
                                            // MotorID, not with an axis ID.
                                            if (devAxisConfig?.Element("MappedAxisId") != null &&
                                                motor.MotorID == UtilityMethods.GetInt32(devAxisConfig.Element("MappedAxisId")?.Value))
                                                {
                                                        // A later DeviceAxisSetting naming the same motor
                                                        // overwrites this mapping.
                                                        motor.MappedToAxis = axis.ID;
                                                    }
                                            }
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }


            // Get spindle config
            if (configRoot.Element("spindle") != null)
            {
                // The spindle delays are read without an emptiness check; a missing element gives
                // SafeLoadDouble a null value, which is expected to fall back to the sentinel.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("spindle")?.Element("spinUpDelay")?.Value, PMConstants.DoubleDefaultValue);
                // The same "greater than the sentinel" rule as the server doubles.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Stored without unit conversion.
                    serverConfig.Spindle.SpinUpDelay = convertedValue;
                }
                // Same handling as spinUpDelay.
                convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(configRoot.Element("spindle")?.Element("spinDownDelay")?.Value, PMConstants.DoubleDefaultValue);
                // Values not above the sentinel keep the default.
                if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                {
                    // Stored without unit conversion.
                    serverConfig.Spindle.SpinDownDelay = convertedValue;
                }
                // All step/dir, PWM and discrete spindle settings live under spindle/macros;
                // without that element only the two delays are read.
                if (configRoot.Element("spindle").Element("macros") != null)
                {
                    // Kept in a local for the lookups below.
                    XElement macroNode = configRoot.Element("spindle").Element("macros");
                    // Step/dir motion values follow the sentinel rule and are stored without unit
                    // conversion.
                    if (!string.IsNullOrEmpty(macroNode?.Element("spindleAccel")?.Value))
                    {
                        // Parses the text, with DoubleDefaultValue as the fallback.
                        convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(macroNode?.Element("spindleAccel")?.Value, PMConstants.DoubleDefaultValue);
                        // Values not above the sentinel keep the default.
                        if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                        {
                            // Stored as read.
                            serverConfig.Spindle.StepDirSettings.Acceleration = convertedValue;
                        }
                    }
                    // Same pattern as spindleAccel.
                    if (!string.IsNullOrEmpty(macroNode?.Element("spindleVelocity")?.Value))
                    {
                        // Parses the text, with DoubleDefaultValue as the fallback.
                        convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(macroNode?.Element("spindleVelocity")?.Value, PMConstants.DoubleDefaultValue);
                        // Values not above the sentinel keep the default.
                        if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                        {
                            // Stored as read.
                            serverConfig.Spindle.StepDirSettings.Velocity = convertedValue;
                        }
                    }
                    // Same pattern as spindleAccel.
                    if (!string.IsNullOrEmpty(macroNode?.Element("spindleStepsPerUnit")?.Value))
                    {
                        // Parses the text, with DoubleDefaultValue as the fallback.
                        convertedValue = ConfigXmlObjectFactory.SafeLoadDouble(macroNode?.Element("spindleStepsPerUnit")?.Value, PMConstants.DoubleDefaultValue);
                        // Values not above the sentinel keep the default.
                        if (convertedValue - PMConstants.DoubleDefaultValue > double.Epsilon)
                        {
                            // Stored as read.
                            serverConfig.Spindle.StepDirSettings.StepsPerUnit = convertedValue;
                        }
                    }

                    // Spindle pins are found by their name attribute at any depth under macros,
                    // and the first match wins. Each lookup assumes every pin element under macros
                    // has a name attribute.
                    XElement stepPinNode = (from t in macroNode.Descendants("pin")
                                            where t.Name == "pin" && t.Attribute("name").Value == "spindleStep"
                                            select t).FirstOrDefault();

                    // If no pin carries this name, the existing StepPin is kept.
                    if (stepPinNode != null)
                    {
                        // Unlike the top-level pins, these descriptors are not renamed through
                        // ConfigPinNameToMacrosPinNameMapping, and a null result from the factory
                        // is stored as is.
                        serverConfig.Spindle.StepDirSettings.StepPin = ConfigXmlObjectFactory.LoadPinDescriptor(stepPinNode);
                    }


                    // Same lookup as the step pin, for the name spindleDir.
                    XElement dirPinNode = (from t in macroNode.Descendants("pin")
                                           where t.Name == "pin" && t.Attribute("name").Value == "spindleDir"
                                           select t).FirstOrDefault();

                    // If no pin carries this name, the existing DirPin is kept.
                    if (dirPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.StepDirSettings.DirPin = ConfigXmlObjectFactory.LoadPinDescriptor(dirPinNode);
                    }



                    // PWM
                    int iTemp;
                    // PWM RPM limits are kept only when GetInt32 returns something other than the
                    // Int32DefaultValue sentinel.
                    if (!string.IsNullOrEmpty(macroNode?.Element("spindleMinRPM")?.Value))
                    {
                        // Parses with Int32DefaultValue as the fallback.
                        iTemp = UtilityMethods.GetInt32(macroNode?.Element("spindleMinRPM")?.Value, PMConstants.Int32DefaultValue);
                        // A value equal to the sentinel is treated as unparsed.
                        if (iTemp != PMConstants.Int32DefaultValue)
                        {
                            // Set only when the value differs from the sentinel.
                            serverConfig.Spindle.PWMSettings.MinRPM = iTemp;
                        }
                    }
                    // Same rule as spindleMinRPM; the two limits are not checked against each
                    // other.
                    if (!string.IsNullOrEmpty(macroNode?.Element("spindleMaxRPM")?.Value))
                    {
                        // Parses with Int32DefaultValue as the fallback.
                        iTemp = UtilityMethods.GetInt32(macroNode?.Element("spindleMaxRPM")?.Value, PMConstants.Int32DefaultValue);
                        // A value equal to the sentinel is treated as unparsed.
                        if (iTemp != PMConstants.Int32DefaultValue)
                        {
                            // Set only when the value differs from the sentinel.
                            serverConfig.Spindle.PWMSettings.MaxRPM = iTemp;
                        }
                    }



                    // The PWM pins use the same first-match-by-name lookup as the step pin.
                    XElement spindlePWMPinNode = (from t in macroNode.Descendants("pin")
                                                  where t.Name == "pin" && t.Attribute("name").Value == "spindlePWM"
                                                  select t).FirstOrDefault();

                    // If no pin carries this name, the existing PWMPin is kept.
                    if (spindlePWMPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.PWMSettings.PWMPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindlePWMPinNode);
                    }


                    // Same lookup, for the name spindlePWMdir.
                    XElement spindlePWMdirPinNode = (from t in macroNode.Descendants("pin")
                                                     where t.Name == "pin" && t.Attribute("name").Value == "spindlePWMdir"
                                                     select t).FirstOrDefault();

                    // If no pin carries this name, the existing DirPin is kept.
                    if (spindlePWMdirPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.PWMSettings.DirPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindlePWMdirPinNode);
                    }


                    // Same lookup, for the name spindlePWMCW.
                    XElement spindlePWMCWPinNode = (from t in macroNode.Descendants("pin")
                                                    where t.Name == "pin" && t.Attribute("name").Value == "spindlePWMCW"
                                                    select t).FirstOrDefault();

                    // If no pin carries this name, the existing CWPin is kept.
                    if (spindlePWMCWPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.PWMSettings.CWPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindlePWMCWPinNode);
                    }


                    // Same lookup, for the name spindlePWMCCW.
                    XElement spindlePWMCCWPinNode = (from t in macroNode.Descendants("pin")
                                                     where t.Name == "pin" && t.Attribute("name").Value == "spindlePWMCCW"
                                                     select t).FirstOrDefault();

                    // If no pin carries this name, the existing CCWPin is kept.
                    if (spindlePWMCCWPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.PWMSettings.CCWPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindlePWMCCWPinNode);
                    }

                    // Discrete
                    XElement spindleCWPinNode = (from t in macroNode.Descendants("pin")
                                                 where t.Name == "pin" && t.Attribute("name").Value == "spindleCW"
                                                 select t).FirstOrDefault();

                    // The discrete CW pin comes from its own pin name, separate from the PWM CW
                    // pin.
                    if (spindleCWPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.DiscreteSettings.CWPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindleCWPinNode);
                    }


                    // Same lookup, for the name spindleCCW.
                    XElement spindleCCWPinNode = (from t in macroNode.Descendants("pin")
                                                  where t.Name == "pin" && t.Attribute("name").Value == "spindleCCW"
                                                  select t).FirstOrDefault();

                    // If no pin carries this name, the existing CCWPin is kept.
                    if (spindleCCWPinNode != null)
                    {
                        // The factory result is stored directly.
                        serverConfig.Spindle.DiscreteSettings.CCWPin = ConfigXmlObjectFactory.LoadPinDescriptor(spindleCCWPinNode);
                    }
                    // The control mode is stored as a SpindleMode from its integer value.
                    if (!string.IsNullOrEmpty(macroNode?.Element("controlmode")?.Value))
                    {
                        // Holds the parsed integer for the cast below.
                        int iMode;
                        // Non-integer text leaves ControlMode unchanged.
                        if (int.TryParse(macroNode?.Element("controlmode")?.Value, out iMode))
                        {
                            // As with PrepMoveStrategy, the cast stores any integer without a
                            // range check.
                            serverConfig.Spindle.ControlMode = (SpindleMode)iMode;
                        }
                    }
                }
            }

            // Returns the new object, which holds defaults for every setting the XML did not
            // supply.
            return serverConfig;
        }
    }
}
