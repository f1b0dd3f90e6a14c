namespace BrilaDex.GUI
{
    public static partial class Strings
    {
        // log messages of the start-up (App)
        public const string Logging_Initialized = "Logging initialized";
        public const string AppInfo = "BrilaDex {0} (assembly {1}) on {2}";
        public const string SplashScreen_LoadingLang = "Loading the language";
        public const string Config_Loaded = "Client configuration loaded";
        public const string Controls_Loaded = "Controls loaded";
        public const string Keyboard_Loaded = "Keyboard shortcuts loaded";
        public const string AppAlreadyRunning_Error = "BrilaDex is already running: this instance stops";
        public const string Core_Started = "Core started";
        public const string Running_MainThread = "Main window running on thread ";
        public const string Running_PluginSearch = "Plug-in search running on thread ";
        public const string PluginManagerEvents_Registered = "Plug-in manager events registered";
        public const string LicenseEvents_Registering = "Registering licence events";
        public const string LicenseEvents_Registered = "Licence events registered";
        public const string UpdateEvents_Registered = "Update events registered";
        public const string CoreEvents_Registered = "Core events registered";
        public const string SettingsEvents_Registered = "Settings events registered";
        public const string MainWindowEvents_Registered = "Main window events registered";
        public const string Module_Starting = "Starting the module";
        public const string ModuleSelection_Error = "No module was selected";
        public const string ModuleSelectionCancel_Error = "Module selection cancelled";
        public const string Module_Loaded = "Module {0} loaded";
        public const string Error_Unhandled = "Unhandled exception";
        public const string Error_Task = "Unobserved task exception";
    }
}
