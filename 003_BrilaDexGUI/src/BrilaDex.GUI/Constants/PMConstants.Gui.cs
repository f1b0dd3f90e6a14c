using System;
using System.Collections.Generic;
using System.Net;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// Holds GUI constants.
    /// </summary>
    public static partial class PMConstants
    {
        // Please keep each section forming clear tab-aligned columns

        #region Window sizes and aspect ratio

        /// <summary>
        /// Gets about window width multiplier.
        /// </summary>
        /// <value>
        /// The about window width multiplier.
        /// </value>
        public static float AboutWindowWidthMultiplier
        {
            get { return 2.18F; }
        }

        /// <summary>
        /// Gets the recent files window height multiplier.
        /// </summary>
        /// <value>
        /// The recent files window height multiplier.
        /// </value>
        public static float RecentFilesWindowHeightMultiplier
        {
            get { return 0.6F; }
        }

        /// <summary>
        /// Gets the recent files window width multiplier.
        /// </summary>
        /// <value>
        /// The recent files window width multiplier.
        /// </value>
        public static float RecentFilesWindowWidthMultiplier
        {
            get { return 0.4F; }
        }

        /// <summary>
        /// Gets the bug report window height multiplier.
        /// </summary>
        /// <value>
        /// The bug report window height multiplier.
        /// </value>
        public static float BugReportWindowHeightMultiplier
        {
            get { return 0.6F; }
        }

        /// <summary>
        /// Gets the bug report window width multiplier.
        /// </summary>
        /// <value>
        /// The bug report window width multiplier.
        /// </value>
        public static float BugReportWindowWidthMultiplier
        {
            get { return 0.4F; }
        }

        /// <summary>
        /// Gets plugin control window height multiplier.
        /// </summary>
        /// <value>
        /// The plugin control window height multiplier.
        /// </value>
        public static float PluginControlWindowHeightMultiplier
        {
            get { return 0.5F; }
        }

        /// <summary>
        /// Gets plugin control window width multiplier.
        /// </summary>
        /// <value>
        /// The plugin control window width multiplier.
        /// </value>
        public static float PluginControlWindowWidthMultiplier
        {
            get { return 0.4F; }
        }

        /// <summary>
        /// Gets progress window height multiplier.
        /// </summary>
        /// <value>
        /// The progress window height multiplier.
        /// </value>
        public static float ProgressWindowHeightMultiplier
        {
            get { return 0.15F; }
        }

        /// <summary>
        /// Gets progress window width multiplier.
        /// </summary>
        /// <value>
        /// The progress window width multiplier.
        /// </value>
        public static float ProgressWindowWidthMultiplier
        {
            get { return 0.3F; }
        }

        /// <summary>
        /// Gets settings window height multiplier.
        /// </summary>
        /// <value>
        /// The settings window height multiplier.
        /// </value>
        public static float SettingsWindowHeightMult
        {
            get { return 0.88F; }
        }

        /// <summary>
        /// Gets settings window width multiplier.
        /// </summary>
        /// <value>
        /// The settings window width multiplier.
        /// </value>
        public static float SettingsWindowWidthMult
        {
            get { return 0.75F; }
        }

        /// <summary>
        /// Gets detection window height multiplier.
        /// </summary>
        /// <value>
        /// The detection window height multiplier.
        /// </value>
        public static float DetectionWindowHeightMultiplier
        {
            get { return 0.4F; }
        }

        /// <summary>
        /// Gets detection window width multiplier.
        /// </summary>
        /// <value>
        /// The detection window width multiplier.
        /// </value>
        public static float DetectionWindowWidthMultiplier
        {
            get { return 0.3F; }
        }

        /// <summary>
        /// Gets server logs window height multiplier.
        /// </summary>
        /// <value>
        /// The server logs window height multiplier.
        /// </value>
        public static float ServerLogsWindowHeightMultiplier
        {
            get { return 0.24F; }
        }

        /// <summary>
        /// Gets server logs window width multiplier.
        /// </summary>
        /// <value>
        /// The server logs window width multiplier.
        /// </value>
        public static float ServerLogsWindowWidthMultiplier
        {
            get { return 0.23F; }
        }

        /// <summary>
        /// Gets tool table window height multiplier.
        /// </summary>
        /// <value>
        /// The tool table window height multiplier.
        /// </value>
        public static float ToolTableWindowHeightMultiplier
        {
            get { return 0.75F; }
        }

        /// <summary>
        /// Gets tool table window width multiplier.
        /// </summary>
        /// <value>
        /// The tool table window width multiplier.
        /// </value>
        public static float ToolTableWindowWidthMultiplier
        {
            get { return 0.8F; }
        }

        /// <summary>
        /// Gets preset apply for each window height multiplier.
        /// </summary>
        /// <value>
        /// The preset apply for each window height multiplier.
        /// </value>
        public static float PresetApplyForEachWindowHeightMultiplier
        {
            get { return 0.6F; }
        }

        /// <summary>
        /// Gets preset apply for each window width multiplier.
        /// </summary>
        /// <value>
        /// The preset apply for each window width multiplier.
        /// </value>
        public static float PresetApplyForEachWindowWidthMultiplier
        {
            get { return 0.5F; }
        }

        /// <summary>
        /// Gets access control window height multiplier.
        /// </summary>
        /// <value>
        /// The access control window height multiplier.
        /// </value>
        public static float AccessControlWindowHeightMultiplier
        {
            get { return 0.48F; }
        }

        /// <summary>
        /// Gets access control window width multiplier.
        /// </summary>
        /// <value>
        /// The access control window width multiplier.
        /// </value>
        public static float AccessControlWindowWidthMultiplier
        {
            get { return 0.42F; }
        }

        /// <summary>
        /// Gets sheet alignment window height multiplier.
        /// </summary>
        /// <value>
        /// The sheet alignment window height multiplier.
        /// </value>
        public static float SheetAlignmentWindowHeightMultiplier
        {
            get { return 0.48F; }
        }

        /// <summary>
        /// Gets sheet alignment window width multiplier.
        /// </summary>
        /// <value>
        /// The sheet alignment window width multiplier.
        /// </value>
        public static float SheetAlignmentlWindowWidthMultiplier
        {
            get { return 0.42F; }
        }

        /// <summary>
        /// Gets the visibility movement delta.
        /// </summary>
        /// <value>
        /// The visibility movement delta.
        /// </value>
        public static float VisMoveDelta {
            get { return 0.05F; }
        }

        /// <summary>
        /// Gets the visibility rotation delta.
        /// </summary>
        /// <value>
        /// The visibility rotation delta.
        /// </value>
        public static float VisRotDelta {
            get { return 5; }
        }

        /// <summary>
        /// Gets the visibility zoom delta.
        /// </summary>
        /// <value>
        /// The visibility zoom delta.
        /// </value>
        public static float VisZoomDelta {
            get { return 0.25F; }
        }

        #endregion Window sizes and aspect ratio

        #region Default values

        /// <summary>
        /// Gets the double default value.
        /// </summary>
        /// <value>
        /// The double default value.
        /// </value>
        public static double DoubleDefaultValue
        {
            get { return -1; }
        }

        /// <summary>
        /// Gets the int32 default value.
        /// </summary>
        /// <value>
        /// The int32 default value.
        /// </value>
        public static int Int32DefaultValue
        {
            get { return -1; }
        }

        #endregion Default values

        #region Axis and pins

        /// <summary>
        /// Gets the maximum pin count.
        /// </summary>
        /// <value>
        /// The maximum pin count.
        /// </value>
        public static int MaxPinCount
        {
            get { return 100; }
        }

        /// <summary>
        /// Gets the pins in motor configuration count.
        /// </summary>
        /// <value>
        /// The pins in motor configuration count.
        /// </value>
        public static int PinsInMotorConfigCount
        {
            get { return 6; }
        }

        /// <summary>
        /// Gets the maximum axis count.
        /// </summary>
        /// <value>
        /// The maximum axis count.
        /// </value>
        public static int MaxAxisCount
        {
            get { return 9; }
        }

        /// <summary>
        /// Gets the four axis module count.
        /// </summary>
        /// <value>
        /// The four axis module count.
        /// </value>
        public static int FourAxisModuleCount
        {
            get { return 4; }
        }

        /// <summary>
        /// Gets the axis steps per default value.
        /// </summary>
        /// <value>
        /// The axis steps per default value.
        /// </value>
        public static double AxisStepsPerDefault
        {
            get { return 800; }
        }

        /// <summary>
        /// Gets the axis lim low default value.
        /// </summary>
        /// <value>
        /// The axis lim low default value.
        /// </value>
        public static double AxisLimLowDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis lim high default value.
        /// </summary>
        /// <value>
        /// The axis lim high default value.
        /// </value>
        public static double AxisLimHighDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis velocity default value.
        /// </summary>
        /// <value>
        /// The axis velocity default value.
        /// </value>
        public static double AxisVelocityDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis acceleration default value.
        /// </summary>
        /// <value>
        /// The axis acceleration default value.
        /// </value>
        public static double AxisAccelerationDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis home position default value.
        /// </summary>
        /// <value>
        /// The axis home position default value.
        /// </value>
        public static double AxisHomePositionDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis homing move away default value.
        /// </summary>
        /// <value>
        /// The axis homing move away default value.
        /// </value>
        public static double AxisHomingMoveAwayDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis home velocity forward default value.
        /// </summary>
        /// <value>
        /// The axis home velocity forward default value.
        /// </value>
        public static double AxisHomeVelocityForwardDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the axis home velocity backward default value.
        /// </summary>
        /// <value>
        /// The axis home velocity backward default value.
        /// </value>
        public static double AxisHomeVelocityBackwardDefault
        {
            get { return 0; }
        }

        #endregion Axis and pins

        #region Tools and pockets

        /// <summary>
        /// Gets the maximum tools count.
        /// </summary>
        /// <value>
        /// The maximum tools count.
        /// </value>
        public static int MaxToolsCount
        {
            get { return 32; }
        }

        /// <summary>
        /// Gets the maximum pockets count.
        /// </summary>
        /// <value>
        /// The maximum pockets count.
        /// </value>
        public static int MaxPocketsCount
        {
            get { return 32; }
        }

        #endregion Tools and pockets

        #region Proportions

        /// <summary>
        /// Gets the proportions value difference.
        /// </summary>
        /// <value>
        /// The proportions value difference.
        /// </value>
        public static double ProportionsValueDifference
        {
            get { return 0.1; }
        }

        /// <summary>
        /// Gets the wide screen boundary proportion.
        /// </summary>
        /// <value>
        /// The wide screen boundary proportion.
        /// </value>
        public static double WideScreenBoundaryProportion
        {
            get { return 1.5; }
        }

        #endregion Proportions

        #region Window sizes and SizeToContent

        /// <summary>
        /// Gets the minimum width of the window glyph.
        /// </summary>
        /// <value>
        /// The minimum width of the window glyph.
        /// </value>
        public static double MinWindowWidthGlyph
        {
            get { return 1400; }
        }

        /// <summary>
        /// Gets the height of the offered settings window.
        /// </summary>
        /// <value>
        /// The height of the offered settings window.
        /// </value>
        public static double OfferedSettingsWindowHeight
        {
            get { return 900; }
        }

        /// <summary>
        /// Gets the width of the offered settings window.
        /// </summary>
        /// <value>
        /// The width of the offered settings window.
        /// </value>
        public static double OfferedSettingsWindowWidth
        {
            get { return 1400; }
        }

        /// <summary>
        /// Gets the maximum height of the tool table window.
        /// </summary>
        /// <value>
        /// The maximum height of the tool table window.
        /// </value>
        public static double MaxToolTableWindowHeight
        {
            get { return 900; }
        }

        /// <summary>
        /// Gets the maximum width of the tool table window.
        /// </summary>
        /// <value>
        /// The maximum width of the tool table window.
        /// </value>
        public static double MaxToolTableWindowWidth
        {
            get { return 1400; }
        }

        /// <summary>
        /// Gets the maximum height of the preset apply for each window.
        /// </summary>
        /// <value>
        /// The maximum height of the preset apply for each window.
        /// </value>
        public static double MaxPresetApplyForEachWindowHeight
        {
            get { return 768; }
        }

        /// <summary>
        /// Gets the maximum width of the preset apply for each window.
        /// </summary>
        /// <value>
        /// The maximum width of the preset apply for each window.
        /// </value>
        public static double MaxPresetApplyForEachWindowWidth
        {
            get { return 1024; }
        }

        /// <summary>
        /// Gets the maximum height of the access control window.
        /// </summary>
        /// <value>
        /// The maximum height of the access control window.
        /// </value>
        public static double MaxAccessControlWindowHeight
        {
            get { return 768; }
        }

        /// <summary>
        /// Gets the maximum width of the access control window.
        /// </summary>
        /// <value>
        /// The maximum width of the access control window.
        /// </value>
        public static double MaxAccessControlWindowWidth
        {
            get { return 1024; }
        }

        /// <summary>
        /// Gets the maximum height of the sheet alignment window.
        /// </summary>
        /// <value>
        /// The maximum height of the sheet alignment window.
        /// </value>
        public static double MaxSheetAlignmentWindowHeight
        {
            get { return 340; }
        }

        /// <summary>
        /// Gets the maximum width of the sheet alignment window.
        /// </summary>
        /// <value>
        /// The maximum width of the sheet alignment window.
        /// </value>
        public static double MaxSheetAlignmentWindowWidth
        {
            get { return 800; }
        }

        #endregion Window sizes and SizeToContent

        #region Styling

        /// <summary>
        /// Gets the font size scale.
        /// </summary>
        /// <value>
        /// The font size scale.
        /// </value>
        public static double FontSizeScale
        {
            get { return 75; }
        }

        /// <summary>
        /// Gets the minimum landscape width height ratio.
        /// </summary>
        /// <value>
        /// The minimum landscape width height ratio.
        /// </value>
        public static double MinLandscapeWidthHeightRatio
        {
            get { return 1.25; }
        }

        #endregion Styling

        #region Boot strapping

        /// <summary>
        /// Gets the minimum device parameters count.
        /// </summary>
        /// <value>
        /// The minimum device parameters count.
        /// </value>
        public static int MinDeviceParamsCount {
            get { return 3; }
        }

        /// <summary>
        /// Gets the maximum suggestions count.
        /// </summary>
        /// <value>
        /// The maximum suggestions count.
        /// </value>
        public static int MaxSuggestionsCount
        {
            get { return 10; }
        }

        #endregion Boot strapping

        #region Notifications

        /// <summary>
        /// Gets the notifications top offset.
        /// </summary>
        /// <value>
        /// The notifications top offset.
        /// </value>
        public static int NotificationsTopOffset
        {
            get { return 50; }
        }

        /// <summary>
        /// Gets the notifications left offset.
        /// </summary>
        /// <value>
        /// The notifications left offset.
        /// </value>
        public static int NotificationsLeftOffset
        {
            get { return 20; }
        }

        /// <summary>
        /// Gets the notifications visible maximum count.
        /// </summary>
        /// <value>
        /// The notifications visible maximum count.
        /// </value>
        public static int NotificationsVisibleMaxCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the notifications buffer maximum count.
        /// </summary>
        /// <value>
        /// The notifications buffer maximum count.
        /// </value>
        public static int NotificationsBufferMaxCount
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the server logs maximum count.
        /// </summary>
        /// <value>
        /// The server logs maximum count.
        /// </value>
        public static int ServerLogsMaxCount
        {
            get { return 100; }
        }

        /// <summary>
        /// Gets the plugin watchdog time out.
        /// </summary>
        /// <value>
        /// The plugin watchdog time out.
        /// </value>
        public static int PluginWatchdogTimeOut
        {
            get { return 1000 + PluginWatchdogCheckInterval; }
        }

        #endregion Notifications

        #region Domain constants

        /// <summary>
        /// Gets the localhost ip address.
        /// </summary>
        /// <value>
        /// The localhost ip address.
        /// </value>
        public static string LocalhostIpAddress
        {
            get { return @"127.0.0.1"; }
        }

        /// <summary>
        /// Gets the LOCALHOST name.
        /// </summary>
        /// <value>
        /// The LOCALHOST name.
        /// </value>
        public static string LocalhostName
        {
            get { return @"LOCALHOST"; }
        }

        /// <summary>
        /// Gets the default ip address.
        /// </summary>
        /// <value>
        /// The default ip address.
        /// </value>
        public static string DefaultIPAddress
        {
            get { return @"192.168.1.70"; }
        }

        /// <summary>
        /// Gets the default ip address plc.
        /// </summary>
        /// <value>
        /// The default ip address plc.
        /// </value>
        public static string DefaultIPAddressPLCM
        {
            get { return @"192.168.0.70"; }
        }

        /// <summary>
        /// Gets the default ip mask.
        /// </summary>
        /// <value>
        /// The default ip mask.
        /// </value>
        public static string DefaultIPMask
        {
            get { return @"255.255.255.0"; }
        }

        /// <summary>
        /// Gets the broadcast ip string.
        /// </summary>
        /// <value>
        /// The broadcast ip string.
        /// </value>
        public static string BroadcastIPString
        {
            get { return @"192.168.1.255"; }
        }

        /// <summary>
        /// Gets the ip gate address.
        /// </summary>
        /// <value>
        /// The ip gate address.
        /// </value>
        public static string DefaultIPGate
        {
            get { return @"192.168.1.1"; }
        }

        /// <summary>
        /// Gets the default prep move order.
        /// </summary>
        /// <value>
        /// The default prep move order.
        /// </value>
        public static string DefaultPrepMoveOrder
        {
            get { return @"negative"; }
        }

        /// <summary>
        /// Gets the number of servers to be detected in the network.
        /// </summary>
        /// <value>
        /// The number of servers to be detected in the network.
        /// </value>
        public static int ServerDescriptorsCount {
            get { return 4; }
        }

        /// <summary>
        /// Gets the default server ip.
        /// </summary>
        /// <value>
        /// The default server ip.
        /// </value>
        public static IPAddress DefaultServerIP
        {
            get { return new IPAddress(new byte[] { 127, 0, 0, 1 }); }
        }

        /// <summary>
        /// Gets the default command port.
        /// </summary>
        /// <value>
        /// The default command port.
        /// </value>
        public static int DefaultCmdPort
        {
            get { return 27378; }
        }

        /// <summary>
        /// Gets the default command reconnect interval.
        /// </summary>
        /// <value>
        /// The default command reconnect interval.
        /// </value>
        public static int DefaultCmdReconnectInterval
        {
            get { return 5000; }
        }

        /// <summary>
        /// Gets the default user macro count.
        /// </summary>
        /// <value>
        /// The default user macro count.
        /// </value>
        public static int DefaultUserMacroCount
        {
            get { return 10; }
        }

        /// <summary>
        /// Gets the maximum user macro count.
        /// </summary>
        /// <value>
        /// The maximum user macro count.
        /// </value>
        public static int MaxUserMacroCount
        {
            get { return 10; }
        }

        /// <summary>
        /// Gets the user macro postfix.
        /// </summary>
        /// <value>
        /// The user macro postfix.
        /// </value>
        public static string UserMacroPostfix
        {
            get { return @"umcr"; }
        }

        /// <summary>
        /// Gets the maximum recent files.
        /// </summary>
        /// <value>
        /// The maximum recent files.
        /// </value>
        public static int MaxRecentFiles
        {
            get { return 20; }
        }

        /// <summary>
        /// Gets the jog rate round to.
        /// </summary>
        /// <value>
        /// The jog rate round to.
        /// </value>
        public static int JogRateRoundTo
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the round to zero.
        /// </summary>
        /// <value>
        /// The round to zero.
        /// </value>
        public static int RoundToZero
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the default exit option.
        /// </summary>
        /// <value>
        /// The default exit option.
        /// </value>
        public static int DefaultExitOption
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the maximum plugin restart attempts.
        /// </summary>
        /// <value>
        /// The maximum plugin restart attempts.
        /// </value>
        public static byte MaxPluginRestartAttempts
        {
            get { return 5; }
        }

        /// <summary>
        /// Gets the registered modules.
        /// </summary>
        /// <value>
        /// The registered modules.
        /// </value>
        public static Dictionary<string, ModuleType> RegisteredModules
        {
            get
            {
                return new Dictionary<string, ModuleType>(StringComparer.InvariantCultureIgnoreCase)
                {
                    { "visualization",          ModuleType.Visualization        },
                    { "dataExchange",           ModuleType.DataExchange         },
                    { "deviceInitialisation",   ModuleType.DeviceInitialisation },
                    { "machining",              ModuleType.Machining            },
                    // this product's modules, by the id each one's GetID() returns
                    { "b0bd5906-9403-41b2-8012-be88d532085c", ModuleType.Milling },
                    { "7b9a91d4-031b-48a2-9206-874fb7f37295", ModuleType.Oxyfuel },
                    { "b488d749-13cb-47a3-9bd4-ab3a10c4c6d8", ModuleType.Plasma }
                };
            }
        }

        /// <summary>
        /// Gets the shift key pressed.
        /// </summary>
        /// <value>
        /// The shift key pressed.
        /// </value>
        public static CMDModifiers ShiftKeyPressed
        {
            get { return CMDModifiers.Shift; }
        }

        /// <summary>
        /// Gets the CTRL key pressed.
        /// </summary>
        /// <value>
        /// The control key pressed.
        /// </value>
        public static CMDModifiers CtrlKeyPressed
        {
            get { return CMDModifiers.Control; }
        }

        /// <summary>
        /// Gets the alt key pressed.
        /// </summary>
        /// <value>
        /// The alt key pressed.
        /// </value>
        public static CMDModifiers AltKeyPressed
        {
            get { return CMDModifiers.Alternate; }
        }

        /// <summary>
        /// Gets the visual reduced quality gcode lines count.
        /// </summary>
        /// <value>
        /// The maximum gcode lines count for reduce vis quality.
        /// </value>
        public static int MaxGcodeLinesCountForReduceVisQuality {
            get { return _maxGcodeLinesCountForReduceVisQuality; }
        }

        /// <summary>
        /// Gets the maximum gcode file size for heuristic encoding detection.
        /// </summary>
        /// <value>
        /// The maximum gcode file size for heuristic encoding detection.
        /// </value>
        public static int MaxGcodeFileSizeForHeuristicEncodingDetection {
            get { return 25 * 1024 * 1024; } // 25 Mb
        }

        /// <summary>
        /// Gets the minimum device tag byte counts.
        /// </summary>
        /// <value>
        /// The minimum device tag byte counts.
        /// </value>
        public static int MinDeviceTagBytesCount {
            get { return _minDeviceTagBytesCount; }
        }

        /// <summary>
        /// Gets the maximum device tag byte counts.
        /// </summary>
        /// <value>
        /// The maximum device tag byte counts.
        /// </value>
        public static int MaxDeviceTagBytesCount {
            get { return _maxDeviceTagBytesCount; }
        }

        #endregion Domain constants
    }
}
