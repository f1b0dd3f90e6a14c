/*
 * Starts a WPF application from a custom entry point. It shows a splash screen, builds services
 * from the SimpleIoc container, picks and starts a module, then starts a core thread, creates the
 * main window and runs the dispatcher loop. Main calls InitializeApplication, then StartModule
 * (which repeats ModuleFactory until a module starts or startup is abandoned), then
 * InitializeMainWindow, and that order is needed: _appResources and _controls set in the first are
 * read by ModuleFactory, and _moduleManager set by StartModule is used by InitializeMainWindow. A
 * System.Timers.Timer sets the static _splashTimeout flag, which Main and ModuleFactory poll while
 * sleeping.
 */
using System;
using System.Diagnostics;
using System.IO;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.SplashScreen;
using BrilaDex.GUI.XmlConfiguration;
using System.Windows;
using System.Windows.Threading;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using GalaSoft.MvvmLight.Ioc;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BrilaDex.GUI.Constants;
using GalaSoft.MvvmLight.Threading;
using BrilaDex.GUI.Properties;
using System.Timers;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Fields

        /// <summary>
        /// Configuration store from the container; ModuleFactory writes client settings back
        /// through it when they have changed.
        /// </summary>
        private XmlConfig _config;
        /// <summary>
        /// Holds the parsed startup arguments and the client settings that the rest of startup
        /// reads and updates.
        /// </summary>
        private PmControls _controls;
        private KeyboardManager _keyboard;
        private LocalizationManager _local;
        private ThemeManager _theme;
        /// <summary>
        /// Localized dictionary used for message box texts; it is set only in
        /// InitializeApplication, so ModuleFactory depends on that method running first.
        /// </summary>
        private ResourceDictionary _appResources;
        /// <summary>
        /// Set in StartModule and used again in InitializeMainWindow to execute module commands
        /// before the core starts.
        /// </summary>
        private ModuleManager _moduleManager;
        private PluginManager _pluginManager;

        // App run as single instance or new successive copies can be executed.
        private Mutex _mutex;

        // Displays splash screen on start up
        private static readonly System.Timers.Timer _splashTimer = new System.Timers.Timer(PMConstants.SplashScreenTimeout);
        /// <summary>
        /// Set to true only by SplashTimerTimeout on the timer's thread; both wait loops poll it
        /// every 100 ms.
        /// </summary>
        private static bool _splashTimeout;
        private static SplashScreenWindow _splashScreen;

        #endregion Fields

        #region Static Methods

        /// <summary>
        ///     Program entry point
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The splash screen and timer start before any initialization, so the timeout is
            // counted from launch.
            _splashScreen = new SplashScreenWindow();
            _splashTimer.Elapsed += SplashTimerTimeout;
            _splashScreen.Show();
            _splashTimer.Start();

            var app = new App();

            DependencyMessageListner.Instance.ReceiveMessage("Starting application.");

            // Must come before InitializeApplication, whose FindResource call needs the resources
            // that App.xaml declares.
            app.InitializeComponent();

            DependencyMessageListner.Instance.ReceiveMessage("Starting application - parsing command line arguments...");

            // False only when single-instance mode is on and another process already holds the
            // named mutex.
            if (!app.InitializeApplication())
            {
                _splashScreen.Close();
                CarefulShutdown.Start();
                return;
            }

            bool waitForSplashScreen;
            // waitForSplashScreen comes back true only when the module was chosen without a
            // dialog.
            var moduleStarted = app.StartModule(out waitForSplashScreen);

            // A module loaded without user interaction keeps the splash screen until its timeout.
            while (waitForSplashScreen && !_splashTimeout)
            {
                DependencyMessageListner.Instance.ReceiveMessage("Starting application - main window execution...");
                Thread.Sleep(100);
            }

            // The timer is detached and disposed once startup no longer waits on it.
            _splashTimer.Elapsed -= SplashTimerTimeout;
            _splashTimer.Dispose();

            // False when no module was found, selection was cancelled, or the chosen module failed
            // to load or start.
            if (!moduleStarted)
            {
                CarefulShutdown.Start();
                return;
            }

            // Run starts the dispatcher loop and returns only when the application shuts down.
            app.InitializeMainWindow();
            Current.MainWindow.Show();
            app.Run();
        }

        #endregion Static Methods

        #region Methods

        /// <summary>
        /// Prepares logging, culture, settings, keyboard, theme and controls, then applies the
        /// single-instance rule; returns false only when startup must stop because another instance
        /// is running.
        /// </summary>
        private bool InitializeApplication()
        {
            // Hooks are attached before anything else, so failures during the rest of startup
            // reach the log.
            AppDomain.CurrentDomain.UnhandledException += ExceptionesController;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedException;
            // Captures the dispatcher of this thread, the one that later runs the application.
            DispatcherHelper.Initialize();

            PMExceptionHandler.PrepareLoggingConfiguration(null);
            PMExceptionHandler.LogMessage(Strings.Logging_Initialized);

            #region -Arguments and System information-

            var appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var systemInfo = UtilityMethods.GetSystemInfo();
            PMExceptionHandler.LogMessage(string.Format(Strings.AppInfo,
                appVersion,
                assemblyVersion,
                systemInfo));

            // The parsed parameters are stored in _controls.StartupArgs further down.
            var arguments = new CMDLineParser(Environment.GetCommandLineArgs());

            #endregion

            // The locator registers the application's services (App.xaml's resource is created at its first look-up).
            FindResource("Locator");

            // Sets application resources in use.
            _local = SimpleIoc.Default.GetInstance<LocalizationManager>();
            // The culture is set first from the operating system's UI culture, so localized
            // resources exist before settings load; the configured default language replaces it
            // further down.
            var cultureInfo = Thread.CurrentThread.CurrentUICulture;
            _local.SetApplicationCulture(cultureInfo);
            var locale = _local.CurrentDictionary;

            PMExceptionHandler.LogMessage(Strings.SplashScreen_LoadingLang);

            _config = SimpleIoc.Default.GetInstance<XmlConfig>();
            PMExceptionHandler.LogMessage(Strings.Config_Loaded);

            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            PMExceptionHandler.LogMessage(Strings.Controls_Loaded);

            _keyboard = SimpleIoc.Default.GetInstance<KeyboardManager>();
            PMExceptionHandler.LogMessage(Strings.Keyboard_Loaded);

            var clientSettings = _config.GetClientSettings();

            // Only the presence of the demo-mode key matters; its value is not read.
            _controls.StartupArgs = arguments.Params;
            if (_controls.StartupArgs.ContainsKey(PMConstants.DemoModeArg))
            {
                SimpleIoc.Default.GetInstance<ClientVisualState>().IsDemoMode = true;
            }

            _local.SetApplicationCulture(clientSettings.System.DefaultLanguage);

            // Default gestures are filled and the handler attached before the assignment below, so
            // any ClientSettingsChanged raised by that assignment reaches the keyboard manager.
            _keyboard.FillDefaultGestures();
            _controls.ClientSettingsChanged += _keyboard.ClientSettingsUpdatedEventHandler;
            _controls.ClientSettings = clientSettings;

            // Read after the switch to the configured language, so message texts use that
            // language.
            _appResources = _local.CurrentDictionary;

            _theme = SimpleIoc.Default.GetInstance<ThemeManager>();
            _theme.UpdateNames(_local.CurrentDictionary);
            _theme.ApplyTheme(_controls.ClientSettings.Visual.CurrentTheme);
            // The theme actually applied is written back, keeping the stored setting in line with
            // ThemeManager.CurrentTheme.
            _controls.ClientSettings.Visual.CurrentTheme = _theme.CurrentTheme.ThemeId;

            _controls.FillControlsAvailable(_appResources);

            var createdNew = false;
            // With initiallyOwned true, createdNew is false when a mutex of this name already
            // exists, and this process then does not own it.
            _mutex = new Mutex(true, "BrilaDex.GUI.SingleInstance", out createdNew);

            // With IsSingleInstance false, startup continues whatever createdNew is; with it true
            // and createdNew false, the user is told and false is returned.
            if (!_controls.ClientSettings.System.IsSingleInstance || createdNew)
            {
                return true;
            }

            MessageBox.Show(_appResources[PMConstants.ServiceSecondInstLoc] as string,
                _appResources[PMConstants.ServiceWarningLoc] as string,
                MessageBoxButton.OK,
                MessageBoxImage.Information,
                MessageBoxResult.OK,
                MessageBoxOptions.ServiceNotification);
            PMExceptionHandler.LogMessage(Strings.AppAlreadyRunning_Error);

            return false;
        }

        /// <summary>
        /// Starts the core on its own thread and blocks until core.Start returns, then creates the
        /// main window and connects view model, core, plugin, license and settings events.
        /// </summary>
        private void InitializeMainWindow()
        {
            #region -coreThread-

            _pluginManager = SimpleIoc.Default.GetInstance<PluginManager>();

            var coreStart = new ManualResetEvent(false);
            var core = MainCore.Instance;
            core.RegisterCoreEvents();

            // Module commands are executed before the core thread starts.
            _moduleManager.ExecuteModuleCommands(null);

            var coreThread = new Thread(() =>
            {
                // registered commands from all modules can be now handled within core 
                // thread
                core.Start();
                coreStart.Set();
            });
            coreThread.Start();
            // Blocks the UI thread until the core thread signals that Start has returned.
            coreStart.WaitOne();

            PMExceptionHandler.LogMessage(Strings.Core_Started);

            #endregion

            var windowMain = new MainWindow();
            Current.MainWindow = windowMain;

            PMExceptionHandler.LogMessage(Strings.Running_MainThread + Thread.CurrentThread.ManagedThreadId);

            #region -discoverPlugins-

            // The plugin search runs as a separate task; the log line below records the UI
            // thread's id, not the task's.
            UtilityMethods.StartNewTask(() => _pluginManager.LookForPlugins(), null);

            PMExceptionHandler.LogMessage(Strings.Running_PluginSearch + Thread.CurrentThread.ManagedThreadId);

            #endregion

            var mainModel = SimpleIoc.Default.GetInstance<MainWindowViewModel>();

            #region -events/handlers-

            _pluginManager.PluginManagerStateChanged += mainModel.PluginManagerEventsHandler;
            PMExceptionHandler.LogMessage(Strings.PluginManagerEvents_Registered);

            PMExceptionHandler.LogMessage(Strings.LicenseEvents_Registering);
            SimpleIoc.Default.GetInstance<LicenseEditionInfoViewModel>().LicenseTypeChanged +=
                MainCore.Instance.LicenseTypeChangedEventHandler;
            PMExceptionHandler.LogMessage(Strings.LicenseEvents_Registered);

            // The main view model becomes the window's binding source before the remaining event
            // subscriptions.
            windowMain.DataContext = mainModel;

            mainModel.UpdateRequested += MainCore.Instance.UpdateRequestedEventHandler;
            mainModel.UpdateConfirmed += MainCore.Instance.UpdateConfirmedEventHandler;
            PMExceptionHandler.LogMessage(Strings.UpdateEvents_Registered);

            MainCore.Instance.UpdateAvailable += mainModel.UpdateAvailableEventHandler;
            MainCore.Instance.PinStateInfoUpdated += mainModel.PinStateInfoUpdatedEventHandler;
            MainCore.Instance.ServerConnected += mainModel.ServerConnectedEventHandler;
            MainCore.Instance.ServerMessageReceived += mainModel.ServerMessageEventHandler;
            PMExceptionHandler.LogMessage(Strings.CoreEvents_Registered);

            SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>().SettingsUpdated +=
                mainModel.SettingsUpdatedEventHandler;
            PMExceptionHandler.LogMessage(Strings.SettingsEvents_Registered);

            // Closing is handled by the view model and Closed by the core.
            windowMain.Closing += mainModel.MainWindowClosing;
            windowMain.Closed += MainCore.Instance.MainWindowClosed;
            PMExceptionHandler.LogMessage(Strings.MainWindowEvents_Registered);

            #endregion
        }

        /// <summary>
        /// Repeats ModuleFactory until a module starts or startup is abandoned. For example, if the
        /// user selects a module that loads but fails to start, the loop shows the list again.
        /// Returns false when ModuleFactory lacks the Start flag or the module does not load;
        /// otherwise returns whether it started.
        /// </summary>
        private bool StartModule(out bool waitForSplashScreen)
        {
            var result = false;
            waitForSplashScreen = false;

            PMExceptionHandler.LogMessage(Strings.Module_Starting);

            _moduleManager = SimpleIoc.Default.GetInstance<ModuleManager>();

            string modulePath;
            bool moduleLoaded;

            while (true)
            {
                var startupFlags = ModuleFactory(out modulePath);

                if (!startupFlags.HasFlag(StartupFlags.Start))
                {
                    return false;
                }

                // Reports two results: whether the module file loaded (moduleLoaded) and whether
                // it started (the return value).
                var moduleStarted = _moduleManager.ModuleStarted(modulePath, out moduleLoaded);
                result = moduleStarted;

                if (!moduleLoaded)
                {
                    return result;
                }

                // Only automatic selection makes Main keep the splash screen up; a dialog
                // selection has already waited for the timeout.
                if (startupFlags.HasFlag(StartupFlags.Automatic))
                {
                    waitForSplashScreen = true;
                }

                if (moduleStarted)
                {
                    return result;
                }

                // Module could not be started - show list of modules again.
            }
        }

        /// <summary>
        /// Sets startup procedure.
        /// </summary>
        /// <param name="modulePath"></param>
        /// <returns></returns>
        private StartupFlags ModuleFactory(out string modulePath)
        {
            // Finds the available modules and decides how startup proceeds: one module, or a
            // default module that was found, is chosen automatically; otherwise the user picks one
            // in a dialog. Returns the resulting flags and the chosen module's file path, or an
            // empty path when Start is not set.
            ModuleContext module = null;

            // The modules folder is resolved next to the executing assembly, not the working
            // directory.
            var modulesFolder = Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                PMConstants.ModulesPath);

            var modules = _moduleManager.FindModules(modulesFolder);
            var returnStatus = StartupFlags.None;

            // Null and empty results are treated alike: the user is told and Quit is returned.
            if (modules == null || modules.Count == 0)
            {
                // No module has been located in target folder.
                HelperMethods.ShowMessageWindow(string.Format(
                    _appResources[PMConstants.ModuleMissingAbort_Error] as string,
                    modulesFolder),
                    _appResources[PMConstants.ModuleMissing_Error] as string,
                    MessageButtons.Ok,
                    MessageBoxImage.Error,
                    default(CancellationToken),
                    default(CancellationToken));
                modulePath = string.Empty;
                return StartupFlags.Quit;
            }

            if (modules.Count == 1)
            {
                returnStatus |= StartupFlags.Start | StartupFlags.Automatic;
                module = modules[0];
                // The chosen module is recorded as default in the form UniqueID|Version; for
                // example, ID abc and version 1.0 give abc|1.0.
                _controls.ClientSettings.System.DefaultModuleName = module.UniqueID + "|" + module.Version;
            }
            else
            {
                var moduleSelector = new ModuleSelectionViewModel(modules);
                var windowModuleSelect = new ModuleSelectionView();
                windowModuleSelect.DataContext = moduleSelector;

                // Both conditions are required to skip the dialog.
                if (moduleSelector.IsDefaultModuleSet && moduleSelector.IsDefaultModuleFound)
                {
                    returnStatus |= StartupFlags.Start | StartupFlags.Automatic;
                }
                else
                {
                    // The dialog opens only after the splash timer has fired and closed the splash
                    // screen.
                    while (!_splashTimeout)
                    {
                        DependencyMessageListner.Instance.ReceiveMessage("Starting application - main window execution...");
                        Thread.Sleep(100);
                    }

                    var dialogResult = windowModuleSelect.ShowDialog();
                    // OK gives Start|Selected, without Automatic; any other result gives
                    // Cancelled.
                    returnStatus = dialogResult.Value
                        ? StartupFlags.Start | StartupFlags.Selected
                        : StartupFlags.Cancelled;
                }

                module = moduleSelector.SelectedModule;
            }

            // Without Start, the reason is logged and an empty path is returned.
            if (!returnStatus.HasFlag(StartupFlags.Start))
            {
                if (returnStatus.HasFlag(StartupFlags.Quit))
                {
                    PMExceptionHandler.LogMessage(Strings.ModuleSelection_Error);
                }

                if (returnStatus.HasFlag(StartupFlags.Cancelled))
                {
                    PMExceptionHandler.LogMessage(Strings.ModuleSelectionCancel_Error);
                }

                modulePath = string.Empty;
                return returnStatus;
            }

            // Settings are saved only when marked as changed, for example after the single-module
            // branch sets DefaultModuleName.
            if (_controls.ClientSettings.AreChanged)
            {
                _config.SaveClientSettings(_controls.ClientSettings);
            }

            modulePath = module.FilePath;
            PMExceptionHandler.LogMessage(string.Format(Strings.Module_Loaded, module.Name, module.Version));

            return returnStatus;
        }

        private void EnableDataBindingTrace()
        {
            new DebugTraceListener();
            PresentationTraceSources.DataBindingSource.Listeners.Add(new DebugTraceListener());
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Error;
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// The timer raises Elapsed on a thread-pool thread, so closing the splash screen is
        /// marshalled to the dispatcher thread; stopping the timer keeps it from firing again.
        /// </summary>
        private static void SplashTimerTimeout(object sender, ElapsedEventArgs e)
        {
            _splashTimer.Stop();
            _splashTimeout = true;
            UtilityMethods.RunInDispatcherThread(_splashScreen.Close, null);
        }

        // Handles unhandled exceptions of the application domain.
        private void ExceptionesController(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, in which case ex is null.
            var ex = e.ExceptionObject as Exception;

            PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Full, Strings.Error_Unhandled);

            // Shuts down when the exception is critical or when the runtime is already
            // terminating.
            if (PMExceptionHandler.IsCritical(ex) || e.IsTerminating)
            {
                UtilityMethods.ShowCriticalMessage(ex);
                CarefulShutdown.Start();
            }
        }

        private void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Exception ex;

            ex = e.Exception;

            // Marking the exception handled keeps the dispatcher running after exceptions that are
            // not critical.
            e.Handled = true;

            BrilaDex.GUI.Shared.Core.PMExceptionHandler.Log(ex, BrilaDex.GUI.Shared.Core.PMExceptionHandler.Level.Full,
                Strings.Error_Unhandled);

            if (BrilaDex.GUI.Shared.Core.PMExceptionHandler.IsCritical(ex))
            {
                UtilityMethods.ShowCriticalMessage(ex);
                CarefulShutdown.Start();
            }
        }

        private void TaskSchedulerUnobservedException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Exception ex;

            ex = e.Exception;

            PMExceptionHandler.Log(e.Exception, PMExceptionHandler.Level.Full, Strings.Error_Task);

            // Critical task exceptions lead to shutdown; all others are marked observed.
            if (PMExceptionHandler.IsCritical(ex))
            {
                UtilityMethods.ShowCriticalMessage(ex);
                CarefulShutdown.Start();
            }
            else
            {
                e.SetObserved();
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Each value is a distinct bit, so combinations stay apart: Start|Automatic is 20 and
        /// Start|Selected is 12.
        /// </summary>
        [Flags]
        private enum StartupFlags
        {
            None = 0,
            Quit = 1,
            Cancelled = 2,
            Start = 4,
            Selected = 8,
            Automatic = 16
        }
    }
}
