namespace BrilaDex.GUI.Properties
{
    /// <summary>
    /// Named strings of the program: folders, file names and command-line arguments.
    /// </summary>
    internal static class Resources
    {
        internal static string LocalizationDictionaryCurStringOn
        {
            get { return "LocalizationDictionaryCurStringOn"; }
        }

        internal static string log_path
        {
            get { return "Tools"; }
        }

        internal static string log_cmdEditor
        {
            get { return "Editor.exe"; }
        }

        internal static string log_reportWriter
        {
            get { return "BugReport.exe"; }
        }

        internal static string log_sysinfoInstaller
        {
            get { return "SysInfo.exe"; }
        }

        internal static string login_allowed_gcode_extensions
        {
            get { return "nc;ngc;gcode;tap;txt"; }
        }

        internal static string system_constClientConfigRootFolder
        {
            get { return "Client"; }
        }

        internal static string system_constServerConfigRootFolder
        {
            get { return "Server"; }
        }

        internal static string system_constPluginConfigRootFolder
        {
            get { return "Plugins"; }
        }

        internal static string system_responsibleRoot
        {
            get { return "BrilaDex"; }
        }

        internal static string system_responsibleFolder
        {
            get { return "GUI"; }
        }

        internal static string editor_default_support_email
        {
            get { return "support@briladex.example"; }
        }

        internal static string system_constTemp
        {
            get { return "Temp"; }
        }

        internal static string system_constTheme
        {
            get { return "Themes"; }
        }

        internal static string file_extension_gcode_file
        {
            get { return "nc"; }
        }

        internal static string system_constConfigsFolder
        {
            get { return "Configs"; }
        }

        internal static string system_configEXT
        {
            get { return "config.xml"; }
        }

        internal static string system_constOldLogsFolder
        {
            get { return "OldLogs"; }
        }

        internal static string system_plasmaPresetsFolder
        {
            get { return "PlasmaPresets"; }
        }

        internal static string presets_extension_plasmapresetlist
        {
            get { return "presets.xml"; }
        }

        internal static string debug_logFile
        {
            get { return "server.log"; }
        }

        internal static string debug_responsibleGcode
        {
            get { return "CurrentGCode"; }
        }

        internal static string debug_logError
        {
            get { return "ERROR"; }
        }

        internal static string system_stringShared
        {
            get { return "Shared"; }
        }

        internal static string system_stringDownloads
        {
            get { return "Downloads"; }
        }

        internal static string file_extension_updater
        {
            get { return "Updater.exe"; }
        }

        internal static string app_launcherCultureArg
        {
            get { return "-culture"; }
        }

        internal static string app_launcherStartArg
        {
            get { return "-start"; }
        }

        internal static string app_launcherFeedArg
        {
            get { return "-feed"; }
        }

        internal static string app_launcherLoadFileArg
        {
            get { return "-load"; }
        }

        internal static string app_launchModeClient
        {
            get { return "client"; }
        }

        internal static string app_launchModeServer
        {
            get { return "server"; }
        }

        internal static string app_launchModeBoth
        {
            get { return "both"; }
        }

        internal static string app_DemoArg
        {
            get { return "-demo"; }
        }

        internal static string update_remote_table
        {
            get { return "Remote"; }
        }

        internal static string update_local_file
        {
            get { return "Local file"; }
        }
    }
}
