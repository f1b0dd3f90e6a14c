using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.XmlConfiguration
{
    /// <summary>
    /// Element and attribute names of the client settings file. The writer (SaveClientSettings) and the reader
    /// (GetClientSettings) both use them, so one schema is read back as it is written.
    /// </summary>
    public static class XDocumentKeywords
    {
        public const string Configuration = "Configuration";
        public const string System = "System";
        public const string DefaultLanguage = "DefaultLanguage";
        public const string DefaultModuleName = "DefaultModuleName";
        public const string IsSingleInstance = "IsSingleInstance";
        public const string DefaultExitOption = "DefaultExitOption";
        public const string IsDefaultModuleSet = "IsDefaultModuleSet";
        public const string AutoUpdateOff = "AutoUpdateOff";
        public const string SupportEmailAddress = "SupportEmailAddress";
        public const string JogSteps = "JogSteps";
        public const string LastSelectedID = "LastSelectedID";
        public const string JogStep = "JogStep";
        public const string JogStepDistance = "Id";
        public const string JogStepFeedrate = "Value";
        public const string DistanceUnits = "DistanceUnits";
        public const string File = "File";
        public const string RecentFiles = "RecentFiles";
        public const string Path = "Path";
        public const string Editor = "Editor";
        public const string EditorPath = "Path";
        public const string BugReporter = "BugReporter";
        public const string BugReporterPath = "Path";
        public const string GCodes = "GCodes";
        public const string GCodeExtensions = "Extensions";
        public const string MaxFileSizeForGCodeHeuristic = "MaxFileSizeForGCodeHeuristic";
        public const string Network = "Network";
        public const string SrvAddress = "SrvAddress";
        public const string SrvPort = "SrvPort";
        public const string SrvName = "SrvName";
        public const string ReconnectInterval = "ReconnectInterval";
        public const string Visual = "Visual";
        public const string CurrentTheme = "CurrentTheme";
        public const string DisableVisual = "DisableVisual";
        public const string VCBackgroundColor = "VCBackgroundColor";
        public const string VCFeedColor = "VCFeedColor";
        public const string VCRapidColor = "VCRapidColor";
        public const string VCSpindleColor = "VCSpindleColor";
        public const string VCSoftLimitsColor = "VCSoftLimitsColor";
        public const string VCStartPointColor = "VCStartPointColor";
        public const string VCSetSurfaceMode = "VCSetSurfaceMode";
        public const string VCShowGrid = "VCShowGrid";
        public const string VCShowCrosshair = "VCShowCrosshair";
        public const string VCFollowPath = "VCFollowPath";
        public const string ShowProFeatures = "ShowProFeatures";
        public const string TabPosition = "TabPosition";
        public const string VisualizationQuality = "VisualizationQuality";
        public const string ShowStartPoint = "ShowStartPoint";
        public const string ItemSelectionEnabled = "ItemSelectionEnabled";
        public const string Input = "Input";
        public const string Gesture = "Gesture";
        public const string Function = "Function";
        public const string Key = "Key";
        public const string Modifiers = "Modifiers";
        public const string Macros = "Macros";
        public const string ShowBuiltinMacros = "ShowBuiltinMacros";
        public const string UserMacro = "UserMacro";
        public const string MacroId = "Id";
        public const string MacroTitle = "Title";
        public const string MacroText = "Text";
        public const string PMX = "Plugins";
        public const string Plugin = "Plugin";
        public const string ID = "ID";
        public const string PluginPath = "Path";
        public const string IsEnabled = "IsEnabled";
        public const string Modules = "Modules";
        public const string Module = "Module";
        public const string Id = "Id";
        public const string LastUsedProcess = "LastUsedProcess";
        public const string ExpandedParts = "ExpandedParts";
    }

    /// <summary>
    /// Joins the XmlConfig pieces: the reader's names for the schema, the names the pieces use for the
    /// fields of XmlConfig.cs, and the members they call that no piece holds.
    /// </summary>
    public partial class XmlConfig
    {
        private const string SystemRootElement = XDocumentKeywords.System;
        private const string LanguageElement = XDocumentKeywords.DefaultLanguage;
        private const string IsSingleInstanceElement = XDocumentKeywords.IsSingleInstance;
        private const string DefaultModuleNameElement = XDocumentKeywords.DefaultModuleName;
        private const string DefaulModuleIsSetElement = XDocumentKeywords.IsDefaultModuleSet;
        private const string AutoUpdateOffElement = XDocumentKeywords.AutoUpdateOff;
        private const string ExitOptionElement = XDocumentKeywords.DefaultExitOption;
        private const string SupportEmailElement = XDocumentKeywords.SupportEmailAddress;
        private const string JogStepsElement = XDocumentKeywords.JogSteps;
        private const string JogStepElement = XDocumentKeywords.JogStep;
        private const string JogModifierAttribute = XDocumentKeywords.JogStepDistance;
        private const string JogUnitAttribute = XDocumentKeywords.JogStepFeedrate;
        private const string LastSelectedJogStepAttribute = XDocumentKeywords.LastSelectedID;
        private const string DistanceElement = XDocumentKeywords.DistanceUnits;
        private const string FileRootElement = XDocumentKeywords.File;
        private const string RecentFilesElement = XDocumentKeywords.RecentFiles;
        private const string FileElement = XDocumentKeywords.Path;
        private const string PathField = XDocumentKeywords.Path;
        private const string EditorPathElement = XDocumentKeywords.Editor;
        private const string BugReportPathElement = XDocumentKeywords.BugReporter;
        private const string GCodeExtensionsElement = XDocumentKeywords.GCodes;
        private const string ExtensionField = XDocumentKeywords.GCodeExtensions;
        private const string GCodeMaxSizeElement = XDocumentKeywords.MaxFileSizeForGCodeHeuristic;
        private const string NetworkRootElement = XDocumentKeywords.Network;
        private const string ServerAddressElement = XDocumentKeywords.SrvAddress;
        private const string ServerNameElement = XDocumentKeywords.SrvName;
        private const string ServerPortElement = XDocumentKeywords.SrvPort;
        private const string ServerReconnectElement = XDocumentKeywords.ReconnectInterval;
        private const string VisualizationRootElement = XDocumentKeywords.Visual;
        private const string BkgndColorElement = XDocumentKeywords.VCBackgroundColor;
        private const string VectorColorElement = XDocumentKeywords.VCFeedColor;
        private const string RapidColorElement = XDocumentKeywords.VCRapidColor;
        private const string SpindleColorElement = XDocumentKeywords.VCSpindleColor;
        private const string SoftLimitsColorElement = XDocumentKeywords.VCSoftLimitsColor;
        private const string StartPointColorElement = XDocumentKeywords.VCStartPointColor;
        private const string MouseToggleElement = XDocumentKeywords.VCSetSurfaceMode;
        private const string ShowGridElement = XDocumentKeywords.VCShowGrid;
        private const string ShowCrosshairElement = XDocumentKeywords.VCShowCrosshair;
        private const string FollowPathElement = XDocumentKeywords.VCFollowPath;
        private const string NoVisualElement = XDocumentKeywords.DisableVisual;
        private const string ShowProElement = XDocumentKeywords.ShowProFeatures;
        private const string ShowStartPointElement = XDocumentKeywords.ShowStartPoint;
        private const string ThemeElement = XDocumentKeywords.CurrentTheme;
        private const string TabPositionElement = XDocumentKeywords.TabPosition;
        private const string VisualizationQualityElement = XDocumentKeywords.VisualizationQuality;
        private const string ItemSelectionEnabledElement = XDocumentKeywords.ItemSelectionEnabled;
        private const string KeyboardRootElement = XDocumentKeywords.Input;
        private const string GestureElement = XDocumentKeywords.Gesture;
        private const string KeyboardShortcutFunctionAttribute = XDocumentKeywords.Function;
        private const string KeyboardShortcutKeyAttribute = XDocumentKeywords.Key;
        private const string KeyboardShortcutModifierAttribute = XDocumentKeywords.Modifiers;
        private const string MacrosRootElement = XDocumentKeywords.Macros;
        private const string ShowMFormFieldAttribute = XDocumentKeywords.ShowBuiltinMacros;
        private const string MacroElement = XDocumentKeywords.UserMacro;
        private const string MacroTitleAttribute = XDocumentKeywords.MacroTitle;
        private const string MacroTextAttribute = XDocumentKeywords.MacroText;
        private const string PluginsRootElement = XDocumentKeywords.PMX;
        private const string PlugElement = XDocumentKeywords.Plugin;
        private const string GuidFieldAttribute = XDocumentKeywords.ID;
        private const string PluginPath = XDocumentKeywords.PluginPath;
        private const string IsActiveAttribute = XDocumentKeywords.IsEnabled;
        private const string ModulesRootElement = XDocumentKeywords.Modules;
        private const string ModuleElement = XDocumentKeywords.Module;
        private const string ModuleNameAttribute = XDocumentKeywords.Id;
        private const string LastUsedProcessElement = XDocumentKeywords.LastUsedProcess;
        private const string ModuleVisibilityElement = XDocumentKeywords.ExpandedParts;

        /// <summary>
        /// G-code word with its parameters: group 1 the code, groups 2/3 each parameter's letter and value.
        /// </summary>
        private static readonly Regex gcodeInitCommandsReg = new Regex(@"([GM]\d+)(?:\s*([A-FH-LN-Z])\s*([-+]?\d*\.?\d+))*", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static object _lock => _syncRoot;
        private PmControls curControls => _pmControls;

        /// <summary>
        /// Keys of the language dictionary the settings code shows.
        /// </summary>
        private static class Misc
        {
            public const string OdbhnfhshdFileHasNoContentOrAccessIsDeniedWhichWillBeFixedOnNextStartupSaveIsOk = "ConfigFileEmptyOrDenied";
        }

        private static class Guinew
        {
            public const string Macro = "Macro";
        }

        /// <summary>
        /// One keyboard shortcut as the reader reads it: the control id, the key and the modifiers.
        /// </summary>
        private XElement CreateShortcutElement(KeyValuePair<CompositeID, KeyboardShortcutInfo> shortcut)
        {
            return new XElement(XDocumentKeywords.Gesture,
                new XAttribute(XDocumentKeywords.Function, shortcut.Key.ID),
                new XAttribute(XDocumentKeywords.Key, _keyConverter.ConvertToInvariantString(shortcut.Value.Gesture.Key)),
                new XAttribute(XDocumentKeywords.Modifiers, _modifierKeysConverter.ConvertToInvariantString(shortcut.Value.Gesture.Modifiers)));
        }

        /// <summary>
        /// Loads a settings file, bearing with invalid characters and DTDs.
        /// </summary>
        private static XDocument RestoreSettings(string filePath)
        {
            using (var reader = XmlReader.Create(filePath, new XmlReaderSettings { CheckCharacters = false, DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                return XDocument.Load(reader);
            }
        }

        private static string SaveXDoc(XDocument document)
        {
            return Utf8StringFromXDocument(document);
        }

        /// <summary>
        /// The exported settings file: this machine's device and server entries (which an import keeps)
        /// beside the server configuration itself.
        /// </summary>
        private XDocument SaveConfigSettings(ServerConfig config)
        {
            return new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement("BrilaDexGUI",
                    new XElement("Config",
                        new XAttribute("CurDeviceIP", config.Device.CurDeviceIP ?? string.Empty),
                        new XAttribute("CurDeviceMask", config.Device.CurDeviceMask ?? string.Empty),
                        new XAttribute("CurDeviceGate", config.Device.CurDeviceGate ?? string.Empty)),
                    new XElement("Server",
                        new XElement("DeviceLastUsed", config.Server.DeviceLastUsed),
                        new XElement("ClientPort", config.Server.ClientPort),
                        new XElement("DevicePins", config.Server.DevicePins),
                        new XElement("SrvName", config.Server.SrvName)),
                    CreateServerConfigXml(config).Root));
        }

        /// <summary>
        /// The server configuration in the form GetServerConfig reads (the controller server's own form):
        /// distances in millimeters.
        /// </summary>
        private XDocument CreateServerConfigXml(ServerConfig config)
        {
            var display = _pmControls.ClientSettings?.System.DistanceUnits ?? DistanceUnits.Mm;
            Func<double, string> mm = v => _pmControls.ConvertControlValue(display, _outDistanceUnits, v).ToString(CultureInfo.InvariantCulture);
            Func<double, string> num = v => v.ToString(CultureInfo.InvariantCulture);
            Func<string, PinDescriptor, XElement> pin = (name, p) => p == null ? null : new XElement("pin",
                new XAttribute("name", name), new XAttribute("index", p.Index), new XAttribute("inverted", p.Inverted));
            var s = config.Server;
            var sp = config.Spindle;
            var pinNames = PMConstants.ConfigPinNameToMacrosPinNameMapping;
            return new XDocument(
                new XElement("configuration",
                    new XElement("xms.configuration",
                        config.Device.InputPins.Concat(config.Device.OutputPins.Where(p => !config.Device.InputPins.ContainsKey(p.Key)))
                            .Select(p => pin(pinNames.FirstOrDefault(m => m.Value.ToString() == p.Key).Key ?? p.Key, p.Value)),
                        new XElement("server",
                            new XElement("curDevLicenseRequestKey", s.CurDevLicenseRequestKey),
                            new XElement("timeSlice", num(config.Device.TimeSlice)),
                            new XElement("sendStat", s.SendStat),
                            new XElement("thcLastUsed", s.ThcLastUsed),
                            new XElement("deviceLastUsed", s.DeviceLastUsed),
                            new XElement("devicePins", s.DevicePins),
                            new XElement("gcodeInitString", s.GCodeInitString),
                            new XElement("ignoreToolchange", s.IgnoreToolchange),
                            new XElement("ignoreZMoves", s.IgnoreZMoves),
                            new XElement("stopOnToolChange", s.StopOnToolChange),
                            new XElement("useSafeZ", s.UseSafeZ),
                            new XElement("useGCodeCaching", s.UseGCodeCaching),
                            new XElement("ignoreUnknownCodes", s.IgnoreUnknownCodes),
                            new XElement("oxyAutoprobing", s.OxyAutoprobing),
                            new XElement("g92Persistence", s.G92Persistence),
                            new XElement("clientPort", s.ClientPort),
                            new XElement("safeZHeight", mm(s.SafeZHeight)),
                            new XElement("firingSparkDelay", num(s.FiringSparkDelay)),
                            new XElement("firingSparkPrepDelay", num(s.FiringSparkPrepDelay)),
                            new XElement("probingPlateHeight", mm(s.ProbingPlateHeight)),
                            new XElement("probingSpeed", mm(s.ProbingSpeed)),
                            new XElement("prepMoveOrder", s.PrepMoveOrder),
                            new XElement("prepMoveStrategy", (int)s.PrepMoveStrategy),
                            new XElement("lookAhead", s.LookAhead),
                            new XElement("prepMove", mm(s.PrepMoveFeedrate))),
                        new XElement("spindle",
                            new XElement("spinUpDelay", num(sp.SpinUpDelay)),
                            new XElement("spinDownDelay", num(sp.SpinDownDelay)),
                            new XElement("macros",
                                new XElement("spindleAccel", num(sp.StepDirSettings.Acceleration)),
                                new XElement("spindleVelocity", num(sp.StepDirSettings.Velocity)),
                                new XElement("spindleStepsPerUnit", num(sp.StepDirSettings.StepsPerUnit)),
                                pin("spindleStep", sp.StepDirSettings.StepPin),
                                pin("spindleDir", sp.StepDirSettings.DirPin),
                                new XElement("spindleMinRPM", sp.PWMSettings.MinRPM),
                                new XElement("spindleMaxRPM", sp.PWMSettings.MaxRPM),
                                pin("spindlePWM", sp.PWMSettings.PWMPin),
                                pin("spindlePWMdir", sp.PWMSettings.DirPin),
                                pin("spindlePWMCW", sp.PWMSettings.CWPin),
                                pin("spindlePWMCCW", sp.PWMSettings.CCWPin),
                                pin("spindleCW", sp.DiscreteSettings.CWPin),
                                pin("spindleCCW", sp.DiscreteSettings.CCWPin),
                                new XElement("controlmode", (int)sp.ControlMode))))));
        }
    }

    /// <summary>
    /// Reads the parts of a server configuration (pins, motors, axes, numbers) from its XML.
    /// </summary>
    internal static class ConfigXmlObjectFactory
    {
        public static double SafeLoadDouble(string value, double defaultValue)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;
        }

        /// <summary>
        /// A pin element: &lt;pin name="..." index="..." inverted="..."/&gt;; null without a name.
        /// </summary>
        public static PinDescriptor LoadPinDescriptor(XElement pin)
        {
            var name = (string)pin?.Attribute("name");
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return new PinDescriptor(UtilityMethods.GetInt32((string)pin.Attribute("index"), 0), UtilityMethods.GetBoolValue((string)pin.Attribute("inverted"))) { Name = name };
        }

        public static ConfigMotor LoadMotor(XElement motor)
        {
            Func<string, PinDescriptor> pin = name => LoadPinDescriptor(motor.Elements("pin").FirstOrDefault(p => (string)p.Attribute("name") == name)) ?? new PinDescriptor();
            return new ConfigMotor
            {
                MotorID = UtilityMethods.GetInt32((string)motor.Attribute("id"), 0),
                MotorName = (string)motor.Attribute("name") ?? string.Empty,
                StepPin = pin("step"),
                DirPin = pin("dir"),
                EnablePin = pin("enable"),
                HomePin = pin("home"),
                LimitLowPin = pin("limitLow"),
                LimitHighPin = pin("limitHigh")
            };
        }

        public static ConfigAxis LoadAxis(XElement axis)
        {
            return new ConfigAxis(SafeLoadDouble(axis.Element("Acceleration")?.Value, 0d), SafeLoadDouble(axis.Element("Velocity")?.Value, 0d), SafeLoadDouble(axis.Element("StepsPerUnit")?.Value, 0d))
            {
                ID = UtilityMethods.GetInt32(axis.Element("AxisId")?.Value, 0),
                AxisName = axis.Element("AxisName")?.Value ?? string.Empty
            };
        }
    }

    /// <summary>
    /// The device cache a device entry of the server configuration carries (JSON).
    /// </summary>
    internal class RootObject
    {
        public DeviceSettings device { get; set; }
    }

    internal static class JsonNetWrapper
    {
        public static T DeserializeStringToObject<T>(string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }

    internal static class DeviceSettingsExtensions
    {
        /// <summary>
        /// Takes the device's own figures from its cache.
        /// </summary>
        public static void UpdateFromDeviceCache(this DeviceSettings settings, DeviceSettings cache)
        {
            if (cache == null)
            {
                return;
            }
            settings.MotorsMax = cache.MotorsMax;
            settings.StepsMaxFrequency = cache.StepsMaxFrequency;
            settings.TimeSlice = cache.TimeSlice;
        }
    }
}

namespace BrilaDex.GUI.XmlConfiguration
{
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;

    /// <summary>
    /// Kind of id a keyboard binding of the settings file names (a control's CompositeID.ID).
    /// </summary>
    internal sealed class KeyboardBindingID
    {
    }

    internal static class CompositeIDParsing
    {
        /// <summary>
        /// The control id written as CompositeID.ID (type &lt;&lt; 16 | index); an empty id when the text is none.
        /// </summary>
        public static CompositeID GetCompositeID<T>(this string id)
        {
            return int.TryParse(id, out var value) ? new CompositeID((PMControlType)(value >> 16), value & 0xFFFF) : new CompositeID();
        }
    }
}

namespace BrilaDex.GUI.XmlConfiguration
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using BrilaDex.GUI.Shared.Constants;

    public partial class XmlConfig
    {
        private static double delta => SharedConstants.DoubleValueDifference;

        private static bool ParseBool(string value, bool defaultValue)
        {
            return bool.TryParse(value, out var result) ? result : defaultValue;
        }

        private static double ParseDouble(string value, double defaultValue)
        {
            return ConfigXmlObjectFactory.SafeLoadDouble(value, defaultValue);
        }
    }

    /// <summary>
    /// An object read from the configuration and the problems met reading it.
    /// </summary>
    internal class XmlConfigResult
    {
        public object Result { get; }

        public List<string> Messages { get; }

        public XmlConfigResult(object result, List<string> messages)
        {
            Result = result;
            Messages = messages;
        }
    }

    /// <summary>
    /// Messages of the axis configuration reader.
    /// </summary>
    internal static class PMStrings
    {
        public static string LoadingAxisIdError(string axis) => "Axis " + axis + ": invalid Id";
        public static string LoadAcceleration(string axis) => "Axis " + axis + ": invalid Acceleration";
        public static string LoadVelocity(string axis) => "Axis " + axis + ": invalid Velocity";
        public static string LoadStepsPerUnit(string axis) => "Axis " + axis + ": invalid StepsPerUnit";
        public static string LoadHomeVelocityForward(string axis) => "Axis " + axis + ": invalid HomeVelocityForward";
        public static string LoadHomeVelocityBackward(string axis) => "Axis " + axis + ": invalid HomeVelocityBackward";
        public static string LoadHomeMoveFromSensorDist(string axis) => "Axis " + axis + ": invalid HomingMoveAwayDist";
    }

    internal static class XElementValues
    {
        /// <summary>
        /// The text of the element's child of that name (null when it has none).
        /// </summary>
        public static string xmlCh2309003y(this XElement element, string name)
        {
            return (string)element.Element(name);
        }
    }
}
