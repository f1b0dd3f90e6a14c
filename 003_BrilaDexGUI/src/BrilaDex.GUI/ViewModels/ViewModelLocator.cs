/*
 * Fills MvvmLight's SimpleIoc.Default container with the application's view models and managers,
 * then exposes them as read-only properties that bindings can use as paths. The constructor first
 * points CommonServiceLocator at SimpleIoc.Default and then registers every type. Each getter
 * pulls its object back through ServiceLocator.Current, so a getter can only resolve after the
 * constructor has run. All state lives in the static SimpleIoc.Default, so every locator instance
 * and the static Cleanup work on the same container. Cleanup undoes the registrations the
 * constructor made.
 */
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Resources;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {                
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Makes ServiceLocator.Current hand back SimpleIoc.Default, the process-wide container
            // that the Register calls below fill. This must come before any getter is read,
            // because until a provider is set, ServiceLocator.Current has nothing to resolve from.
            ServiceLocator.SetLocatorProvider(
                () => SimpleIoc.Default);
            
            // A Register call without an argument is lazy. SimpleIoc builds the instance on the
            // first GetInstance for that type, usually the first binding that reads the matching
            // property. Later calls get that same cached instance back.
            SimpleIoc.Default.Register<ModuleManager>();
            SimpleIoc.Default.Register<PluginManager>();
            SimpleIoc.Default.Register<MainWindowViewModel>();
            // Passing true makes SimpleIoc build PmControls during this call rather than on first
            // request. SimpleIoc fills constructor parameters by resolving them from the
            // container, so any type that constructor takes must already be registered above this
            // line.
            SimpleIoc.Default.Register<PmControls>(true);
            // Also built immediately, so its constructor runs while the locator itself is being
            // constructed. The same rule applies: types registered further down are not yet
            // available to it.
            SimpleIoc.Default.Register<LocalizationManager>(true);
            // ThemeManager, and ResourceManager further down, have no property on this class. They
            // are only created when other code, or a constructor parameter of another registered
            // type, asks the container for them.
            SimpleIoc.Default.Register<ThemeManager>();
            SimpleIoc.Default.Register<XmlConfig>();
            SimpleIoc.Default.Register<AxisControlViewModel>();
            SimpleIoc.Default.Register<FeedRateControlViewModel>();
            SimpleIoc.Default.Register<GCodeControlViewModel>();
            SimpleIoc.Default.Register<ManualControlViewModel>();
            SimpleIoc.Default.Register<PreviewControlViewModel>();
            SimpleIoc.Default.Register<ProgramControlViewModel>();         
            SimpleIoc.Default.Register<mToolInfoControlViewModel>();
            SimpleIoc.Default.Register<mProbingControlViewModel>();
            SimpleIoc.Default.Register<RapidRateControlViewModel>();
            SimpleIoc.Default.Register<SpindleControlViewModel>();
            // A single registration of this type backs the eight ConfigurationDataViewModel-typed
            // properties below.
            SimpleIoc.Default.Register<ConfigurationDataViewModel>();
            SimpleIoc.Default.Register<NotificationsViewModel>();
            SimpleIoc.Default.Register<SharedVisualState>();
            SimpleIoc.Default.Register<ClientVisualState>();
            SimpleIoc.Default.Register<KeyboardManager>();
            SimpleIoc.Default.Register<ResourceManager>();
            SimpleIoc.Default.Register<LicenseEditionInfoViewModel>();
            SimpleIoc.Default.Register<ToolTableViewModel>();
            SimpleIoc.Default.Register<GeneralFeaturesViewModel>();
            SimpleIoc.Default.Register<mTubeDiamControlViewModel>();
            SimpleIoc.Default.Register<mUserMacroControlViewModel>();            
            SimpleIoc.Default.Register<DiagnosticViewModel>();
            SimpleIoc.Default.Register<AccessControlViewModel>();
            SimpleIoc.Default.Register<ColorSetupViewModel>();
            SimpleIoc.Default.Register<SheetAlignmentViewModel>();
        }

        /// <summary>
        /// Getters store nothing and resolve on every read. Because SimpleIoc caches one instance
        /// per type under the default key, repeated reads return the same object until Cleanup
        /// unregisters the type.
        /// </summary>
        public SheetAlignmentViewModel SheetAlignmentViewModel
        {
            get { return ServiceLocator.Current.GetInstance<SheetAlignmentViewModel>(); }
        }

        public ColorSetupViewModel ColorSetupViewModel
        {
            get { return ServiceLocator.Current.GetInstance<ColorSetupViewModel>(); }
        }

        /// <summary>
        /// The property name differs from its type. It returns the ModuleManager instance, so XAML
        /// bindings must use ModuleLoader as the path.
        /// </summary>
        public ModuleManager ModuleLoader
        {
            get { return ServiceLocator.Current.GetInstance<ModuleManager>(); }
        }

        public PluginManager PluginManager
        {
            get { return ServiceLocator.Current.GetInstance<PluginManager>(); }
        }

        public XmlConfig Config
        {
            get { return ServiceLocator.Current.GetInstance<XmlConfig>(); }
        }

        public LocalizationManager Localization
        {
            get { return ServiceLocator.Current.GetInstance<LocalizationManager>(); }
        }

        /// <summary>
        /// PmControls was created eagerly in the constructor, so reading this returns the instance
        /// that already exists rather than triggering construction.
        /// </summary>
        public PmControls Controls
        {
            get { return ServiceLocator.Current.GetInstance<PmControls>(); }
        }
        
        public MainWindowViewModel MainWindowViewModel
        {
            get { return ServiceLocator.Current.GetInstance<MainWindowViewModel>(); }
        }       

        public AxisControlViewModel AxisControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<AxisControlViewModel>(); }
        }
        
        public FeedRateControlViewModel FeedRateControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<FeedRateControlViewModel>(); }
        }
        
        public GCodeControlViewModel GCodeControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<GCodeControlViewModel>(); }
        }
        
        public ManualControlViewModel ManualControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<ManualControlViewModel>(); }
        }
        
        public PreviewControlViewModel PreviewControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<PreviewControlViewModel>(); }
        }
        
        public ProgramControlViewModel ProgramControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<ProgramControlViewModel>(); }
        }
        
        /// <summary>
        /// Exposed without the type's leading m. ProbingControlViewModel and
        /// UserMacroControlViewModel below do the same, while mTubeDiamControlViewModel further
        /// down keeps the prefix in its property name.
        /// </summary>
        public mToolInfoControlViewModel ToolInfoControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<mToolInfoControlViewModel>(); }
        }
        
        public mProbingControlViewModel ProbingControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<mProbingControlViewModel>(); }
        }
        
        public RapidRateControlViewModel RapidRateControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<RapidRateControlViewModel>(); }
        }
        
        public SpindleControlViewModel SpindleControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<SpindleControlViewModel>(); }
        }
        
        public mUserMacroControlViewModel UserMacroControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<mUserMacroControlViewModel>(); }
        }
        
        public SettingsViewModel SettingsViewModel
        {
            get { return ServiceLocator.Current.GetInstance<SettingsViewModel>(); }
        }

        /// <summary>
        /// This property, the six tab properties after it, and ConfigurationDataViewModel all
        /// resolve the same registered type. They therefore hand out one shared instance, so a
        /// change made through one settings tab shows up in every other tab bound to these
        /// properties.
        /// </summary>
        public ConfigurationDataViewModel tabSettingsViewAxes
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }
                    
        public ConfigurationDataViewModel tabSettingsViewGeneral
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }
                    
        public ConfigurationDataViewModel tabSettingsViewMotors
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }
        
        public ConfigurationDataViewModel tabSettingsSpindleView
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }

        public ConfigurationDataViewModel tabSettingsViewPinouts
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }

        public ConfigurationDataViewModel tabSettingsViewMisc
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }

        public ConfigurationDataViewModel tabSettingsVisualView
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }

        /// <summary>
        /// Returns the same object as the seven tab properties above, not a separate one.
        /// </summary>
        public ConfigurationDataViewModel ConfigurationDataViewModel
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationDataViewModel>(); }
        }

        public NotificationsViewModel NotificationsViewModel
        {
            get { return ServiceLocator.Current.GetInstance<NotificationsViewModel>(); }
        }

        /// <summary>
        /// SharedVisualState and ClientVisualState are registered lazily, so each is constructed on
        /// the first read of its property here, or on the first resolve elsewhere.
        /// </summary>
        public SharedVisualState SharedVisualState
        {
            get { return ServiceLocator.Current.GetInstance<SharedVisualState>(); }
        }

        public ClientVisualState ClientVisualState
        {
            get { return ServiceLocator.Current.GetInstance<ClientVisualState>(); }
        }

        public KeyboardManager KeyboardManager
        {
            get { return ServiceLocator.Current.GetInstance<KeyboardManager>(); }
        }

        public PluginControlViewModel PluginControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<PluginControlViewModel>(); }
        }

        public LicenseEditionInfoViewModel LicenseEditionViewModel
        {
            get { return ServiceLocator.Current.GetInstance<LicenseEditionInfoViewModel>(); }
        }

        public ToolTableViewModel ToolTableViewModel
        {
            get { return ServiceLocator.Current.GetInstance<ToolTableViewModel>(); }
        }

        public GeneralFeaturesViewModel GeneralFeaturesViewModel
        {
            get { return ServiceLocator.Current.GetInstance<GeneralFeaturesViewModel>(); }
        }

        /// <summary>
        /// Keeps the m prefix in its property name, so bindings use mTubeDiamControlViewModel as
        /// the path.
        /// </summary>
        public mTubeDiamControlViewModel mTubeDiamControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<mTubeDiamControlViewModel>(); }
        }
        public DiagnosticViewModel DiagnosticViewModel
        {
            get { return ServiceLocator.Current.GetInstance<DiagnosticViewModel>(); }
        }
        public AccessControlViewModel AccessControlViewModel
        {
            get { return ServiceLocator.Current.GetInstance<AccessControlViewModel>(); }
        }
        


        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
            // Static, so it can run without a locator instance and acts on the shared
            // SimpleIoc.Default. It unregisters each of the 32 types the constructor registers, in
            // a different order. Each call drops both the registration and any cached instance, so
            // that type can no longer be resolved until it is registered again.
            SimpleIoc.Default.Unregister<MainWindowViewModel>();
            SimpleIoc.Default.Unregister<XmlConfig>();
            SimpleIoc.Default.Unregister<LocalizationManager>();
            SimpleIoc.Default.Unregister<PmControls>();
            SimpleIoc.Default.Unregister<ResourceManager>();
            SimpleIoc.Default.Unregister<ModuleManager>();
            SimpleIoc.Default.Unregister<PluginManager>();
            SimpleIoc.Default.Unregister<ThemeManager>();
            SimpleIoc.Default.Unregister<AxisControlViewModel>();
            SimpleIoc.Default.Unregister<FeedRateControlViewModel>();
            SimpleIoc.Default.Unregister<GCodeControlViewModel>();
            SimpleIoc.Default.Unregister<ManualControlViewModel>();
            SimpleIoc.Default.Unregister<PreviewControlViewModel>();
            SimpleIoc.Default.Unregister<ProgramControlViewModel>();            
            SimpleIoc.Default.Unregister<mToolInfoControlViewModel>();
            SimpleIoc.Default.Unregister<mProbingControlViewModel>();
            SimpleIoc.Default.Unregister<RapidRateControlViewModel>();
            SimpleIoc.Default.Unregister<SpindleControlViewModel>();
            SimpleIoc.Default.Unregister<mUserMacroControlViewModel>();            
            // Removing this one registration takes out the object behind all eight
            // ConfigurationDataViewModel-typed properties at once.
            SimpleIoc.Default.Unregister<ConfigurationDataViewModel>();
            SimpleIoc.Default.Unregister<NotificationsViewModel>();
            SimpleIoc.Default.Unregister<SharedVisualState>();
            SimpleIoc.Default.Unregister<ClientVisualState>();
            SimpleIoc.Default.Unregister<KeyboardManager>();
            SimpleIoc.Default.Unregister<LicenseEditionInfoViewModel>();
            SimpleIoc.Default.Unregister<ToolTableViewModel>();
            SimpleIoc.Default.Unregister<GeneralFeaturesViewModel>();
            SimpleIoc.Default.Unregister<mTubeDiamControlViewModel>();
            SimpleIoc.Default.Unregister<DiagnosticViewModel>();
            SimpleIoc.Default.Unregister<AccessControlViewModel>();
            SimpleIoc.Default.Unregister<SheetAlignmentViewModel>();
            // After this line, the container holds none of the constructor's types. The provider
            // set on ServiceLocator still points at SimpleIoc.Default, so constructing a new
            // ViewModelLocator registers everything again and makes the getters resolve once more.
            SimpleIoc.Default.Unregister<ColorSetupViewModel>();
        }
    }
}
