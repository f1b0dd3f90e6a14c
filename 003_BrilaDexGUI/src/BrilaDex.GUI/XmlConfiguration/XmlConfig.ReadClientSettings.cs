/*
 * Reads the client configuration XML file into a new ClientConfig, one root section at a time:
 * system, file, network, visualization, keyboard, macros, plugins and modules. The document is
 * loaded first. All parsing into the new object then runs inside a lock on _lock, which the
 * partial class shares with its other members. Each value starts from what the ClientConfig
 * constructor sets. It is overwritten only when the matching element or attribute is present and
 * usable; otherwise a constant or helper-built default is used. Shortcuts, macros and plugins are
 * then cleaned up or filled with defaults after their elements are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

using CommonServiceLocator;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

using VisualizationControl;

using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Constants;

using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Enumerations;
using System.Linq;


namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig 
    {
        /// <summary>
        /// Builds and returns a fresh ClientConfig on every call, so callers never share the
        /// returned object with the loader. Exceptions from loading the file, from CultureInfo,
        /// from key conversion or from Version parsing are not caught here.
        /// </summary>
        public ClientConfig GetClientSettings()
        {
            // Any setting not found in the file keeps whatever value this constructor gives it.
            ClientConfig _defaultConfiguration = new ClientConfig();
            // The file is read before the lock is taken, so only the parsing is serialized with
            // other users of _lock.
            var _xml = XDocument.Load(ConfigFileName);
            lock (_lock)
            {
                XElement _system = _xml.Root.Element(SystemRootElement);
                if (_system != null)
                {
                    var _language = (string)_system.Element(LanguageElement);
                    // A missing or empty language falls back to the installed UI culture. A
                    // non-empty name that CultureInfo does not recognize throws instead of falling
                    // back.
                    _defaultConfiguration.System.DefaultLanguage = _language.IsNullOrEmpty() ? CultureInfo.InstalledUICulture : new CultureInfo(_language);
                    _defaultConfiguration.System.IsSingleInstance = ((string)_system.Element(IsSingleInstanceElement)).ToBoolean();
                    var _module = (string)_system.Element(DefaultModuleNameElement);
                    // An empty or missing module name uses the constant default module.
                    _defaultConfiguration.System.DefaultModuleName = (_module.IsNullOrEmpty()) ? PMConstants.DefaultModuleName : _module;
                    _defaultConfiguration.System.IsDefaultModuleSet = ((string)_system.Element(DefaulModuleIsSetElement)).ToBoolean();
                    _defaultConfiguration.System.AutoUpdateOff = ((string)_system.Element(AutoUpdateOffElement)).ToBoolean();
                    // GetInt32 is given the constant default exit option, used when the element
                    // does not yield an integer.
                    _defaultConfiguration.System.DefaultExitOption = ((string)_system.Element(ExitOptionElement)).GetInt32(PMConstants.DefaultExitOption);
                    var _supportEmail = (string)_system.Element(SupportEmailElement);
                    // The address is kept only when it passes the email-format check; anything
                    // else, including a missing element, becomes the default support address.
                    _defaultConfiguration.System.SupportEmailAddress = _supportEmail.IsValidEmailAddressString() ? _supportEmail : PMConstants.DefaultSupportEmailAddress;

                    var _jogSteps = _system.Element(JogStepsElement);
                    if (_jogSteps != null)
                    {
                        // A jog step is added only when its modifier parses to something other
                        // than the Int32DefaultValue sentinel, so entries with a missing or
                        // unreadable modifier are dropped. The unit falls back to
                        // DoubleDefaultValue, and file order is kept.
                        foreach (var _jog in _jogSteps.Descendants(JogStepElement).ToList())
                        {
                            var _modifier = ((string)_jog.Attribute(JogModifierAttribute)).GetInt32(Constants.PMConstants.Int32DefaultValue);
                            if (_modifier != Constants.PMConstants.Int32DefaultValue)
                            {
                                var _unit = ((string)_jog.Attribute(JogUnitAttribute)).GetDouble(PMConstants.DoubleDefaultValue);
                                _defaultConfiguration.System.JogSteps.Add(new JogStep(_modifier, _unit));
                            }
                        }
                        // The last selected step is matched by Id against the steps just read. If
                        // the attribute is missing or no step has that Id, FirstOrDefault yields
                        // the type's default value.
                        var _idx = ((string)_jogSteps.Attribute(LastSelectedJogStepAttribute)).GetInt32(PMConstants.Int32DefaultValue);
                        _defaultConfiguration.System.LastSelectedJogStep = _defaultConfiguration.System.JogSteps.FirstOrDefault(step => step.Id == _idx);
                    }
                    else
                    {
                        // When the whole JogSteps element is absent, the cycle-mode default
                        // increments are used and the first of them becomes the selection.
                        _defaultConfiguration.System.JogSteps.AddRange(PMConstants.DefaultJogIncrementsForCycleMode);
                        _defaultConfiguration.System.LastSelectedJogStep = _defaultConfiguration.System.JogSteps.First();
                    }

                    DistanceUnits _distanceUnits;
                    // Enum.TryParse accepts member names and numeric strings. A missing element or
                    // text that does not parse gives Millimeters.
                    _defaultConfiguration.System.DistanceUnits = Enum.TryParse<DistanceUnits>((string)_system.Element(DistanceElement), out _distanceUnits) ? _distanceUnits : DistanceUnits.Millimeters;
                }

                XElement _file = _xml.Root.Element(FileRootElement);
                // Recent files are appended in document order, so the list order matches the file.
                // Empty or missing paths are skipped, and duplicates are not filtered.
                XElement _recent = _file.Element(RecentFilesElement);
                if (_recent != null)
                {
                    foreach (var _path in _recent.Descendants(FileElement).ToList())
                    {
                        var _filePath = (string)_path.Attribute(PathField);
                        if (!(_filePath.IsNullOrEmpty()))
                        {
                            _defaultConfiguration.File.RecentFiles.AddLast(_filePath);
                        }
                    }
                }
                // The string cast yields null for a missing attribute. Only an attribute that is
                // present with an empty value matches string.Empty and gets the default below.
                _defaultConfiguration.File.EditorPath = (string)_file.Element(EditorPathElement).Attribute(PathField);
                if (_defaultConfiguration.File.EditorPath == string.Empty)
                {
                    // The editor default is resolved relative to the Windows folder.
                    _defaultConfiguration.File.EditorPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), PMConstants.EditorPathDefault);
                }
                _defaultConfiguration.File.BugReportPath = (string)_file.Element(BugReportPathElement).Attribute(PathField);
                if (_defaultConfiguration.File.BugReportPath == string.Empty)
                {
                    // The bug-report default is resolved under the current user's local
                    // application data folder.
                    _defaultConfiguration.File.BugReportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.BugReportPathDefault);
                }

                // Extensions follow the same rule: only an empty attribute value is replaced by
                // the constant.
                _defaultConfiguration.File.GCodeExtensions = (string)_file.Element(GCodeExtensionsElement).Attribute(ExtensionField);
                if (_defaultConfiguration.File.GCodeExtensions == string.Empty)
                {
                    _defaultConfiguration.File.GCodeExtensions = PMConstants.GCodeExtensionsDefault;
                }

                long _maxSize;
                // A missing or non-numeric element makes TryParse fail, leaving the constructor's
                // maximum size unchanged.
                if (Int64.TryParse((string)_file.Element(GCodeMaxSizeElement), out _maxSize))
                {
                    _defaultConfiguration.File.MaxGcodeSizeForHeuristic = _maxSize;
                }

                XElement _network = _xml.Root.Element(NetworkRootElement);
                if (_network != null)
                {
                    // Address and name are copied as text without validation; a missing element
                    // gives null.
                    _defaultConfiguration.Network.SrvAddress = (string)_network.Element(ServerAddressElement);
                    _defaultConfiguration.Network.SrvName = (string)_network.Element(ServerNameElement);
                    var _port = (string)_network.Element(ServerPortElement);
                    int _numericPort;
                    // The port is overwritten only when it parses as an Int32. No range check is
                    // made, so "70000" would be stored as is.
                    if (Int32.TryParse(_port, out _numericPort))
                    {
                        _defaultConfiguration.Network.SrvPort = _numericPort;
                    }
                    var _interval = (string)_network.Element(ServerReconnectElement);
                    int _numericInterval;
                    // The reconnect interval follows the same rule and keeps its constructor value
                    // when unparseable.
                    if (Int32.TryParse(_interval, out _numericInterval))
                    {
                        _defaultConfiguration.Network.ReconnectInterval = _numericInterval;
                    }
                }

                XElement _visual = _xml.Root.Element(VisualizationRootElement);
                if (_visual != null)
                {
                    // Each color below follows the same pattern. A missing or empty element uses a
                    // fixed opaque color, and so does text that ToColor turns into null. FromArgb
                    // takes alpha, red, green, blue, so (255, 0, 0, 0) is opaque black for the
                    // background.
                    var _color = (string)_visual.Element(BkgndColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCBackgroundColor = Color.FromArgb(255, 0, 0, 0);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCBackgroundColor = _color.ToColor() ?? Color.FromArgb(255, 0, 0, 0);
                    }

                    // Feed vectors default to opaque white.
                    _color = (string)_visual.Element(VectorColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCFeedColor = Color.FromArgb(255, 255, 255, 255);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCFeedColor = _color.ToColor() ?? Color.FromArgb(255, 255, 255, 255);
                    }

                    // Rapid moves default to opaque blue, (255, 0, 0, 255).
                    _color = (string)_visual.Element(RapidColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCRapidColor = Color.FromArgb(255, 0, 0, 255);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCRapidColor = _color.ToColor() ?? Color.FromArgb(255, 0, 0, 255);
                    }

                    // The spindle defaults to opaque green.
                    _color = (string)_visual.Element(SpindleColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCSpindleColor = Color.FromArgb(255, 0, 255, 0);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCSpindleColor = _color.ToColor() ?? Color.FromArgb(255, 0, 255, 0);
                    }

                    // Soft limits default to opaque yellow: full red and green, no blue.
                    _color = (string)_visual.Element(SoftLimitsColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCSoftLimitsColor = Color.FromArgb(255, 255, 255, 0);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCSoftLimitsColor = _color.ToColor() ?? Color.FromArgb(255, 255, 255, 0);
                    }

                    // The start point uses the same yellow as the soft limits.
                    _color = (string)_visual.Element(StartPointColorElement);
                    if (_color.IsNullOrEmpty())
                    {
                        _defaultConfiguration.Visual.VCStartPointColor = Color.FromArgb(255, 255, 255, 0);
                    }
                    else
                    {
                        _defaultConfiguration.Visual.VCStartPointColor = _color.ToColor() ?? Color.FromArgb(255, 255, 255, 0);
                    }

                    // Surface mode calls ToBoolean with no argument. The grid, crosshair,
                    // follow-path, pro-feature, start-point and item-selection flags pass true,
                    // and DisableVisual passes false.
                    _defaultConfiguration.Visual.VCSetSurfaceMode = ((string)_visual.Element(MouseToggleElement)).ToBoolean();

                    _defaultConfiguration.Visual.VCShowGrid = ((string)_visual.Element(ShowGridElement)).ToBoolean(true);

                    _defaultConfiguration.Visual.VCShowCrosshair = ((string)_visual.Element(ShowCrosshairElement)).ToBoolean(true);

                    _defaultConfiguration.Visual.VCFollowPath = ((string)_visual.Element(FollowPathElement)).ToBoolean(true);

                    _defaultConfiguration.Visual.DisableVisual = ((string)_visual.Element(NoVisualElement)).ToBoolean(false);

                    _defaultConfiguration.Visual.ShowProFeatures = ((string)_visual.Element(ShowProElement)).ToBoolean(true);

                    _defaultConfiguration.Visual.ShowStartPoint = ((string)_visual.Element(ShowStartPointElement)).ToBoolean(true);

                    var _currentTheme = (string)_visual.Element(ThemeElement);
                    // An empty or missing theme leaves the constructor's theme in place.
                    if (!(_currentTheme == null || _currentTheme == string.Empty))
                    {
                        _defaultConfiguration.Visual.CurrentTheme = _currentTheme;
                    }

                    int _numeric;
                    // The tab position is stored as an integer and converted to the enum through
                    // GetEnumValue. The shared _numeric variable is reused for the quality setting
                    // next.
                    if (Int32.TryParse((string)_visual.Element(TabPositionElement), out _numeric))
                    {
                        _defaultConfiguration.Visual.TabPosition = HelperMethods.GetEnumValue<BrilaDex.GUI.Enumerations.TabStripPlacement>(_numeric);
                    }

                    if (Int32.TryParse((string)_visual.Element(VisualizationQualityElement), out _numeric))
                    {
                        _defaultConfiguration.Visual.VisualizationQuality = HelperMethods.GetEnumValue<VisualizationUserControl.VisualizationQuality>(_numeric);
                    }
                    _defaultConfiguration.Visual.ItemSelectionEnabled = ((string)_visual.Element(ItemSelectionEnabledElement)).ToBoolean(true);
                }

                XElement _keyboard = _xml.Root.Element(KeyboardRootElement);
                if (_keyboard != null)
                {
                    foreach (var _binding in _keyboard.Descendants(GestureElement).ToList())
                    {
                        // Each gesture's function attribute is parsed into a composite id. An id
                        // whose hash code is zero is skipped.
                        var _bindingId = ((string)_binding.Attribute(KeyboardShortcutFunctionAttribute)).GetCompositeID<KeyboardBindingID>();
                        if (_bindingId.GetHashCode() == 0)
                        {
                            continue;
                        }
                        // When the same id appears more than once, the first gesture in the file
                        // wins.
                        if (_defaultConfiguration.Input.Shortcuts.ContainsKey(_bindingId))
                        {
                            continue;
                        }
                        KeyboardShortcutInfo _helper;
                        // Ids absent from the default shortcut table are dropped. The default
                        // entry supplies the action type and the required module, so only the key
                        // and modifiers come from the file.
                        if (!PMConstants.DefaultKeyboardShortcuts.TryGetValue(_bindingId, out _helper))
                        {
                            continue;
                        }

                        // A missing key or modifier attribute leaves Key.None or ModifierKeys.None
                        // in the stored gesture.
                        Key _key = Key.None;
                        ModifierKeys _modifiers = ModifierKeys.None;
                        ShortcutActionType _type = _helper.Gesture.Type;
                        ModuleType _helpModule = _helper.ModuleRequired;

                        var _bindingFunction = (string)_binding.Attribute(KeyboardShortcutKeyAttribute);
                        if (!_bindingFunction.IsNullOrEmpty())
                        {
                            // The converter's exceptions for unrecognized key text are not caught
                            // in this method.
                            var _convertedKey = new KeyConverter().ConvertFromString(_bindingFunction);
                            if (_convertedKey != null)
                            {
                                _key = (Key)_convertedKey;
                            }
                        }

                        _bindingFunction = (string)_binding.Attribute(KeyboardShortcutModifierAttribute);
                        if (!_bindingFunction.IsNullOrEmpty())
                        {
                            // Modifier text may combine several modifiers, which the converter
                            // merges into one flags value.
                            var _convertedModifiers = new ModifierKeysConverter().ConvertFromString(_bindingFunction);
                            if (_convertedModifiers != null)
                            {
                                _modifiers = (ModifierKeys)_convertedModifiers;
                            }
                        }

                        _defaultConfiguration.Input.Shortcuts.Add(_bindingId, new KeyboardShortcutInfo(new AnyKeyGesture(_key, _modifiers, _type), _helpModule));
                    }
                }
                // If no gesture survived the checks above, the whole default shortcut table is
                // used instead.
                if (_defaultConfiguration.Input.Shortcuts.Count == 0)
                {
                    _defaultConfiguration.Input.Shortcuts = PMConstants.DefaultKeyboardShortcuts;
                }

                XElement _macros = _xml.Root.Element(MacrosRootElement);
                // With no macros section, user macros are shown. Otherwise the attribute is read
                // with true passed to ToBoolean.
                _defaultConfiguration.Macros.ShowUserMacros = _macros == null || ((string)_macros.Attribute(ShowMFormFieldAttribute)).ToBoolean(true);

                if (_macros != null)
                {
                    // Macro ids are assigned 0, 1, 2… in document order, regardless of any ids in
                    // the file.
                    var _idx = 0;
                    foreach (var _macro in _macros.Descendants(MacroElement).ToList())
                    {
                        _defaultConfiguration.Macros.UserMacros.Add(new UserMacro(_idx++, (string)_macro.Attribute(MacroTitleAttribute), (string)_macro.Attribute(MacroTextAttribute)));
                    }
                }
                if (_defaultConfiguration.Macros.UserMacros.Count == 0)
                {
                    // When the file yields no macros, whether the section is missing or empty, the
                    // list from fetchUserMacros is used.
                    _defaultConfiguration.Macros.UserMacros = fetchUserMacros();
                }

                XElement _plugs = _xml.Root.Element(PluginsRootElement);

                if (_plugs != null)
                {
                    foreach (var _plugCheck in _plugs.Descendants(PlugElement).ToList())
                    {
                        // A new context is built for each plug element. The same local string is
                        // reused, first for the GUID attribute and then for the path attribute.
                        IPluginContext _context = new PluginContext();

                        var _guidString = (string)_plugCheck.Attribute(GuidFieldAttribute);
                        _context.UniqueID = _guidString;

                        _guidString = (string)_plugCheck.Attribute(PluginPath);
                        _context.FilePath = _guidString;

                        // The IsActive attribute becomes the value stored for this context.
                        var _isEnabled = ((string)_plugCheck.Attribute(IsActiveAttribute)).ToBoolean();

                        // A later element is skipped only when the dictionary's key comparison
                        // finds an equal context already added.
                        if (!(_defaultConfiguration.Plugins.PluginsActivity.ContainsKey(_context)))
                        {
                            _defaultConfiguration.Plugins.PluginsActivity.Add(_context, _isEnabled);
                        }
                    }
                }
                if (_defaultConfiguration.Plugins.PluginsActivity.Count > 0)
                {
                    // The anonymous helper maps each UniqueID to the highest version string seen
                    // so far.
                    var _helper = new
                    {
                        mostRecentPlugins = new Dictionary<string, string>()
                    };

                    // Versions are compared as System.Version, not as text. For one id with
                    // versions "1.2" and "1.10", 1.10 compares greater, so "1.10" is kept. A
                    // version string Version cannot parse throws.
                    foreach (var _plugin in _defaultConfiguration.Plugins.PluginsActivity)
                    {
                        if (_helper.mostRecentPlugins.Keys.Contains(_plugin.Key.UniqueID))
                        {
                            var _pluginVersion = new Version(_helper.mostRecentPlugins[_plugin.Key.UniqueID]);
                            if (new Version(_plugin.Key.Version).CompareTo(_pluginVersion) > 0)
                            {
                                _helper.mostRecentPlugins[_plugin.Key.UniqueID] = _plugin.Key.Version;
                            }
                        }
                        else
                        {
                            _helper.mostRecentPlugins.Add(_plugin.Key.UniqueID, _plugin.Key.Version);
                        }

                    }
                    // Only entries whose version equals the highest one for their UniqueID
                    // survive. Two contexts with the same id and the same top version both remain.
                    _defaultConfiguration.Plugins.PluginsActivity = _defaultConfiguration.Plugins.PluginsActivity.Where(_item => _helper.mostRecentPlugins[_item.Key.UniqueID] == _item.Key.Version).ToDictionary(k => k.Key, v => v.Value);
                }

                XElement _modules = _xml.Root.Element(ModulesRootElement);
                // The module entity list always comes from fetchModuleEntityList. The file can
                // only update entries that already exist there.
                _defaultConfiguration.Modules.Entities = fetchModuleEntityList();
                if (_modules != null)
                {
                    foreach (var _module in _modules.Descendants(ModuleElement).ToList())
                    {
                        ModuleType _moduleType;
                        ModuleEntity _entityProperties;
                        var _moduleName = (string)_module.Attribute(ModuleNameAttribute);
                        // Module names not in RegisteredModules are ignored, and so are types that
                        // have no entity in the fetched list.
                        if (!(Constants.PMConstants.RegisteredModules.TryGetValue(_moduleName, out _moduleType)))
                        {
                            continue;
                        }
                        if (!(_defaultConfiguration.Modules.Entities.TryGetValue(_moduleType, out _entityProperties)))
                        {
                            continue;
                        }
                        // LastUsedProcess is assigned before the visibility check. It is kept even
                        // when the visibility element fails to parse and the loop continues.
                        _entityProperties.LastUsedProcess = (string)_module.Element(LastUsedProcessElement);

                        long _helpValue;
                        if (!Int64.TryParse((string)_module.Element(ModuleVisibilityElement), out _helpValue))
                        {
                            continue;
                        }

                        // The parsed 64-bit value is cast straight to UserControlVisibility
                        // without checking that it names a defined value.
                        _entityProperties.ExpandedParts = (UserControlVisibility)_helpValue;
                    }
                }
            }
            // The result combines file values with the defaults and fallbacks applied above.
            return _defaultConfiguration;
        }
    }    
}
