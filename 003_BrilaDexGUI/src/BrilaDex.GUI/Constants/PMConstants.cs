#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Definitions;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Enumerations.BrilaDexNative;

namespace BrilaDex.GUI.Constants
{
    [Obfuscation(Feature = "renaming")]
    public static partial class PMConstants
    {
        /// <summary>
        /// Declared as const, so this text is copied into every calling assembly at compile time;
        /// changing it requires rebuilding those callers, unlike the property-based values below,
        /// which are read through a call.
        /// </summary>
        public const string MacroEditorGUID = "E3B50F33-E3C5-4CEF-A614-D33FC03BF071";

        public const string PendantSupportGUID = "7FC5C536-0224-405E-B1E6-B67E86FE593F";

        public const string FallbackThemeID = "DarkMatter";

        #region Integer

        private static readonly int IntegerConstantA;

        private static readonly int IntegerConstantB;

        private static readonly int IntegerConstantC;

        /// <summary>
        /// The non-inlined getter hands back the number at the call site instead of letting it be
        /// folded into callers the way a const would be.
        /// </summary>
        public static int SplashScreenTimeout { [MethodImpl(MethodImplOptions.NoInlining)] get => 4000; }

        #endregion

        #region Double

        private static readonly double DoubleConstantA;

        #endregion

        #region String

        public static string SoftwareName { [MethodImpl(MethodImplOptions.NoInlining)] get => $"BrilaDex"; }

        /// <summary>
        /// Joins the two resource entries with a literal forward slash rather than
        /// Path.DirectorySeparatorChar, so the separator in this result is the same on every
        /// platform.
        /// </summary>
        public static string EditorPathDefault { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.log_path}/{Properties.Resources.log_cmdEditor}"; }

        public static string BugReportPathDefault { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.log_path}/{Properties.Resources.log_reportWriter}"; }

        public static string GCodeExtensionsDefault { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.login_allowed_gcode_extensions}"; }

        public static string ClientConfigRootFolder { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_constClientConfigRootFolder}"; }

        public static string ServerConfigRootFolder { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_constServerConfigRootFolder}"; }

        public static string PluginsConfigRootFolder { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_constPluginConfigRootFolder}"; }

        /// <summary>
        /// Produces root, separator, folder, separator; the trailing separator means plain
        /// concatenation of another name gives a nested path with no extra joining step.
        /// </summary>
        public static string ProfileDirectory { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_responsibleRoot}" + Path.DirectorySeparatorChar + $@"{Properties.Resources.system_responsibleFolder}" + Path.DirectorySeparatorChar; }

        public static string DefaultSupportEmailAddress { [MethodImpl(MethodImplOptions.NoInlining)] get => $"{Properties.Resources.editor_default_support_email}"; }

        /// <summary>
        /// Path.Combine adds a separator only where a segment lacks one, so the separator that
        /// ProfileDirectory already ends with is not doubled; the result sits under the local
        /// application data folder of the current user.
        /// </summary>
        public static string ClientTempDirectoryPath { [MethodImpl(MethodImplOptions.NoInlining)] get => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), ProfileDirectory,
            ClientConfigRootFolder, $@"{Properties.Resources.system_constTemp}"); }

        public static string ClientThemeDirectoryPath { [MethodImpl(MethodImplOptions.NoInlining)] get => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), ProfileDirectory,
            ClientConfigRootFolder, $@"{Properties.Resources.system_constTheme}"); }

        public static string ClientTempGcodeFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"Current.{Properties.Resources.file_extension_gcode_file}"; }

        /// <summary>
        /// Builds a relative path by string concatenation with DirectorySeparatorChar between
        /// segments: client root, configs folder, then the config resource entry as the last
        /// segment.
        /// </summary>
        public static string ClientConfigFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => ClientConfigRootFolder + Path.DirectorySeparatorChar + Properties.Resources.system_constConfigsFolder +
                                              Path.DirectorySeparatorChar + Properties.Resources.system_configEXT; }

        /// <summary>
        /// Shares the client-root and configs prefix with ClientConfigFileName but adds the
        /// old-logs folder and ends with a separator, so it names a folder rather than a file.
        /// </summary>
        public static string ClientLogArchiveFolder { [MethodImpl(MethodImplOptions.NoInlining)] get => ClientConfigRootFolder + Path.DirectorySeparatorChar + Properties.Resources.system_constConfigsFolder +
                                         Path.DirectorySeparatorChar + Properties.Resources.system_constOldLogsFolder + Path.DirectorySeparatorChar; }

        public static int DaysToStoreLogArchive { [MethodImpl(MethodImplOptions.NoInlining)] get => 30; }

        /// <summary>
        /// Same pattern as ClientConfigFileName, but the middle segment is the plasma presets
        /// folder and the last is the preset-list resource entry.
        /// </summary>
        public static string ClientPlasmaPresetLibFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => ClientConfigRootFolder + Path.DirectorySeparatorChar + Properties.Resources.system_plasmaPresetsFolder +
                                         Path.DirectorySeparatorChar + Properties.Resources.presets_extension_plasmapresetlist; }

        /// <summary>
        /// Server paths put the file directly under the server root with no configs subfolder,
        /// unlike the client config path.
        /// </summary>
        public static string ServerConfigFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => ServerConfigRootFolder + Path.DirectorySeparatorChar + Properties.Resources.system_configEXT; }

        public static string ServerLogFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => ServerConfigRootFolder + Path.DirectorySeparatorChar + Properties.Resources.debug_logFile; }

        /// <summary>
        /// Appends a literal ".log" to the resource entry, e.g. an entry "gc" gives the server
        /// root, a separator, then "gc.log".
        /// </summary>
        public static string CurrentGCodeLogFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => ServerConfigRootFolder + Path.DirectorySeparatorChar + $"{Properties.Resources.debug_responsibleGcode}.log"; }

        public static string SysInfoToolName { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.log_path}" + Path.DirectorySeparatorChar + $@"{Properties.Resources.log_sysinfoInstaller}"; }

        public static string SysInfoLogName { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"Sysinfo.txt"; }

        public static string ReportFileNameBase { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"report"; }

        public static string ReportArchiveExtension { [MethodImpl(MethodImplOptions.NoInlining)] get => $@".zip"; }

        public static string ReportArchiveEncryptedSuffix { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"xx"; }

        /// <summary>
        /// Concatenates the two properties above, giving ".zip" + "xx" = ".zipxx"; changing
        /// ReportArchiveExtension changes this value too.
        /// </summary>
        public static string ReportArchiveEncryptedExtension { [MethodImpl(MethodImplOptions.NoInlining)] get => ReportArchiveExtension + ReportArchiveEncryptedSuffix; }

        public static string ModulesPath { [MethodImpl(MethodImplOptions.NoInlining)] get => "Modules"; }

        /// <summary>
        /// Reads the same resource entry as PluginsConfigRootFolder, so both properties return
        /// identical text.
        /// </summary>
        public static string PluginsPath { [MethodImpl(MethodImplOptions.NoInlining)] get => Properties.Resources.system_constPluginConfigRootFolder; }

        /// <summary>
        /// Builds a wildcard file pattern from DefaultLibraryExtension, giving "*.dll".
        /// </summary>
        public static string ModuleFilter { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"*.{DefaultLibraryExtension}"; }

        public static string ModuleSearchPattern { [MethodImpl(MethodImplOptions.NoInlining)] get => "BrilaDex.GUI."; }

        public static string ModuleContextKey { [MethodImpl(MethodImplOptions.NoInlining)] get => "GUIContext"; }

        /// <summary>
        /// Takes the key of the first RegisteredModules entry whose value passes
        /// IsModuleInProperState with ModuleLoadFlags.Default, then appends the name of
        /// HWPlatfrom.None, e.g. key "K" gives "KNone". LINQ First throws InvalidOperationException
        /// when no entry matches, so this getter fails rather than returning null.
        /// </summary>
        public static string DefaultModuleName { [MethodImpl(MethodImplOptions.NoInlining)] get => RegisteredModules.First(pair => IsModuleInProperState(pair.Value, ModuleLoadFlags.Default)).Key + $@"{HWPlatfrom.None}"; }

        public static string SharedModuleName { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_stringShared}"; }

        public static string DefaultLibraryExtension { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"dll"; }

        public static string PluginExtension { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"plugin"; }

        public static string DebugRemoteUpdateAddress { [MethodImpl(MethodImplOptions.NoInlining)] get => "debug-updates.example"; }

        public static string RemoteUpdateAddress { [MethodImpl(MethodImplOptions.NoInlining)] get => "updates.example"; }

        public static string CurrentReleaseNotesExtension { [MethodImpl(MethodImplOptions.NoInlining)] get => ".release_notes"; }

        public static string RelativeUpdaterPath { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.system_stringDownloads}" + Path.DirectorySeparatorChar + $@"BrilaDex{Properties.Resources.file_extension_updater}"; }

        /// <summary>
        /// Doubled braces escape interpolation, so the text is a space, {0} and a space: a
        /// string.Format template that pads the argument on both sides, e.g. formatting "x" gives "
        /// x ".
        /// </summary>
        public static string ArgTemplate { [MethodImpl(MethodImplOptions.NoInlining)] get => $@" {{0}} "; }

        public static string CultureArg { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launcherCultureArg}"; }

        public static string StartArg { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launcherStartArg}"; }

        public static string FeedArg { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launcherFeedArg}"; }

        public static string StartArgValueClient { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launchModeClient}"; }

        public static string StartArgValueServer { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launchModeServer}"; }

        public static string StartArgValueBoth { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launchModeBoth}"; }

        public static string LoadFileArg { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_launcherLoadFileArg}"; }

        public static string DemoModeArg { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"{Properties.Resources.app_DemoArg}"; }

        /// <summary>
        /// Doubled braces leave three string.Format placeholders after the resource text is
        /// inserted; formatting with "a", "b" and "c" gives "[E] [a b] c", where E is the resource
        /// entry.
        /// </summary>
        public static string ServerLogItemTemplate { [MethodImpl(MethodImplOptions.NoInlining)] get => $@"[{Properties.Resources.debug_logError}] [{{0}} {{1}}] {{2}}"; }

        public static string SimulatorDescriptor { [MethodImpl(MethodImplOptions.NoInlining)] get => "simulator"; }

        /// <summary>
        /// Returns a new list on every call, so a caller that adds or removes items does not affect
        /// the list other callers receive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetUpdateSourceNames() => new List<string>() { Properties.Resources.update_remote_table, Properties.Resources.update_local_file };

        #endregion
        #region Emulator Protocol

        /// <summary>
        /// The header's fields fit exactly in these 4 bytes: a 2-byte length at offset 0, a 1-byte
        /// command at offset 2, and modifiers at offset 3.
        /// </summary>
        public static byte CMDHeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte PacketLengthOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte PacketLengthSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 2; }

        public static byte CMDOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 2; }

        public static byte CMDOffsetSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 1; }

        public static byte CMDHeaderModifiersOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 3; }

        public static byte DataToParseOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 2; }

        /// <summary>
        /// Twelve bytes cover the control fields below: index at 0 (two bytes, up to the flags),
        /// flags at 2, type at 3, then an 8-byte value at 4, and 4 + 8 = 12.
        /// </summary>
        public static byte ControlInfoSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 12; }

        public static byte ControlIDOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte ControlIDSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte IndexNumberOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte ControlFlagsOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 2; }

        public static byte ControlTypeOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 3; }

        public static byte ControlValueOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte ControlValueSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 8; }

        /// <summary>
        /// Also sets the spacing between the two hash offsets below, so changing it moves the
        /// second hash.
        /// </summary>
        public static byte HashSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 16; }

        public static byte FileSizeFieldSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte FileLengthFieldSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte FilePathLengthSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }
        public static byte AccControlStatusDataSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }
        public static int AccControlStatusOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }
        /// <summary>
        /// Each offset follows the field before it: status at 0 with 4 bytes puts the first hash at
        /// 4, and 4 + 16 puts the second hash at 20, so the three fields span 36 bytes.
        /// </summary>
        public static int AccControlFirstHashOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => AccControlStatusOffset + AccControlStatusDataSize; }
        public static int AccControlSecondHashOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => AccControlFirstHashOffset + HashSize; }
        #region Hardware Config

        public static byte MotorsMaxOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte AxesMaxOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 1; }

        /// <summary>
        /// The motor array starts after the motors-max byte at 0 and axes-max byte at 1; bytes 2
        /// and 3 have no named field here.
        /// </summary>
        public static byte MotorsArrayOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte PinsInConfigMotor { [MethodImpl(MethodImplOptions.NoInlining)] get => 6; }

        /// <summary>
        /// Four bytes per pin: a 2-byte index at 0 and flags at 2. This size matches the 4-byte
        /// spacing of the pin offsets below.
        /// </summary>
        public static byte PinDescriptorSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte PinIndexOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte PinFlagsOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 2; }

        /// <summary>
        /// Six pin descriptors of 4 bytes occupy offsets 0 to 23 (step, dir, enable, limit low,
        /// limit high, home, matching PinsInConfigMotor), and the mapped-axis field at 24 fills the
        /// last 4 bytes, giving 28.
        /// </summary>
        public static byte ConfigMotorSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 28; }

        public static byte StepPinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte DirPinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte EnablePinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 8; }

        public static byte LimitLowPinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 12; }

        public static byte LimitHighPinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 16; }

        public static byte HomePinOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 20; }

        public static byte MappedToAxisOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 24; }

        /// <summary>
        /// Three 4-byte fields for acceleration, velocity and steps per unit at offsets 0, 4 and 8
        /// fill the 12 bytes.
        /// </summary>
        public static byte ConfigAxisSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 12; }

        public static byte AxisAccelerationOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 0; }

        public static byte AxisVelocityOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        public static byte AxisStepsPerUnitOffset { [MethodImpl(MethodImplOptions.NoInlining)] get => 8; }

        public static byte TimeSliceSize { [MethodImpl(MethodImplOptions.NoInlining)] get => 4; }

        #endregion
        #endregion
        #region VisualSettings

        /// <summary>
        /// The button multipliers are doubles while the window multipliers below are floats, so
        /// arithmetic that mixes the two is carried out in double.
        /// </summary>
        public static double ButtonMinHeightMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 3D; }

        public static double ButtonMinWidthMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 9D; }

        public static double ButtonMaxWidthMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 15D; }

        /// <summary>
        /// These fractions scale a size down, e.g. 1000 × 0.35f gives 350 and 1000 × 0.3f gives
        /// 300.
        /// </summary>
        public static float CloseWindowHeightMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 0.3f; }

        public static float CloseWindowWidthMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 0.35f; }

        public static float AboutWindowHeightMultiplier { [MethodImpl(MethodImplOptions.NoInlining)] get => 0.25f; }

        #endregion
    }
}
#pragma warning restore 1591
