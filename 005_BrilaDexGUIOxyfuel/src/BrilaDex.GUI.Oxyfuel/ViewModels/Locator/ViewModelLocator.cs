/*
 * Registers the Oxyfuel GUI's view models and supporting services once in the SimpleIoc default
 * container, then hands them out through one instance property per type so that bindings can reach
 * them. The static constructor fills the container before any property can be read. Each property
 * resolves its type through ServiceLocator.Current rather than SimpleIoc.Default directly. Cleanup
 * removes the same registrations from the container.
 */
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using BrilaDex.GUI.Oxyfuel.ServiceLocators;
using OxyfuelDataService = BrilaDex.GUI.Oxyfuel.Library.OxyPresetLibrary;
namespace BrilaDex.GUI.Oxyfuel.ViewModels.Locator
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Runs once per AppDomain, before the first instance or static member is used. It
        /// therefore never registers twice, which SimpleIoc would otherwise reject. It also never
        /// runs again after Cleanup, so the registrations cannot be restored by creating a new
        /// locator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ViewModelLocator()
        {
            // Registering by type alone lets SimpleIoc build each object lazily on its first
            // GetInstance call. Later calls return that same cached instance, so every view model
            // shares one preset library.
            SimpleIoc.Default.Register<OxyfuelDataService>();
            SimpleIoc.Default.Register<ViewLocatorBase>();
            // The factory returns the container's single ViewLocatorBase instance. Resolving
            // IHaveResourceDictionary or IViewModelLocator therefore yields that same object
            // rather than a separate one. The null key makes this the default, unnamed
            // registration for the interface.
            SimpleIoc.Default.Register<IHaveResourceDictionary>(() => SimpleIoc.Default.GetInstance<ViewLocatorBase>(), null);
            SimpleIoc.Default.Register<IViewModelLocator>(() => SimpleIoc.Default.GetInstance<ViewLocatorBase>(), null);
            // Constructors of the view models registered from here on can receive the services
            // registered above as parameters. SimpleIoc fills those parameters from the container
            // when it builds each view model.
            SimpleIoc.Default.Register<OxyConfigurationViewModel>();
            SimpleIoc.Default.Register<OxyMainWindowViewModel>();
            SimpleIoc.Default.Register<mIgnitionViewModel>();
            SimpleIoc.Default.Register<PreheatViewModel>();
            SimpleIoc.Default.Register<CuttingViewModel>();
            SimpleIoc.Default.Register<mSharedLEDsViewModel>();
            SimpleIoc.Default.Register<ParametersViewModel>();
            SimpleIoc.Default.Register<OxyClientVisualState>();
            SimpleIoc.Default.Register<OxyfuelPresetViewModel>();
            SimpleIoc.Default.Register<OxyfuelPresetApplyForEachViewModel>();
        }

        /// <summary>
        /// Has no body of its own, so every locator instance shares the static registrations.
        /// Creating several locators, for example one per resource dictionary, adds nothing to the
        /// container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewModelLocator()
        {
        }

        /// <summary>
        /// Gets the OxyConfigurationViewModel property.
        /// </summary>
        public OxyConfigurationViewModel OxyConfigurationViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each property resolves through ServiceLocator.Current. It therefore reaches the
                // registrations above only if that locator's provider is SimpleIoc.Default. On
                // that container, repeated reads return the same cached singleton instead of
                // creating a new view model.
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<OxyConfigurationViewModel>();
            }
        }
        /// <summary>
        /// Gets the OxyMainWindowViewModel property.
        /// </summary>
        public OxyMainWindowViewModel OxyMainWindowViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<OxyMainWindowViewModel>();
            }
        }
        /// <summary>
        /// Gets the mIgnitionViewModel property.
        /// </summary>
        public mIgnitionViewModel mIgnitionViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<mIgnitionViewModel>();
            }
        }
        /// <summary>
        /// Gets the mPreheatViewModel property.
        /// </summary>
        public PreheatViewModel mPreheatViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The property name carries an m prefix that the resolved type PreheatViewModel
                // does not. Bindings must use the property name exactly as declared.
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<PreheatViewModel>();
            }
        }
        /// <summary>
        /// Gets the mCuttingViewModel property.
        /// </summary>
        public CuttingViewModel mCuttingViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<CuttingViewModel>();
            }
        }
        /// <summary>
        /// Gets the mSharedLEDsViewModel property.
        /// </summary>
        public mSharedLEDsViewModel mSharedLEDsViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<mSharedLEDsViewModel>();
            }
        }
        /// <summary>
        /// Gets the mParametersViewModel property.
        /// </summary>
        public ParametersViewModel mParametersViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<ParametersViewModel>();
            }
        }
        /// <summary>
        /// Gets the OxyClientVisualState property.
        /// </summary>
        public OxyClientVisualState OxyClientVisualStateProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<OxyClientVisualState>();
            }
        }
        /// <summary>
        /// Gets the OxyfuelPresetViewModel property.
        /// </summary>
        public OxyfuelPresetViewModel OxyfuelPresetViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<OxyfuelPresetViewModel>();
            }
        }
        /// <summary>
        /// Gets the OxyfuelPresetApplyForEachViewModel property.
        /// </summary>
        public OxyfuelPresetApplyForEachViewModel OxyfuelPresetApplyForEachViewModelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IServiceLocator)ServiceLocator.Current).GetInstance<OxyfuelPresetApplyForEachViewModel>();
            }
        }

        /// <summary>
        /// Removes every type that the static constructor registered, including both interface
        /// aliases. After this call, any property read fails to resolve until the types are
        /// registered again by some other means.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Cleanup()
        {
            SimpleIoc.Default.Unregister<OxyfuelDataService>();
            SimpleIoc.Default.Unregister<ViewLocatorBase>();
            // The interface registrations are removed separately from ViewLocatorBase. Their
            // factories would otherwise remain in the container, and a later resolve would call
            // GetInstance for a type that is no longer registered.
            SimpleIoc.Default.Unregister<IHaveResourceDictionary>();
            SimpleIoc.Default.Unregister<IViewModelLocator>();
            SimpleIoc.Default.Unregister<OxyConfigurationViewModel>();
            SimpleIoc.Default.Unregister<OxyMainWindowViewModel>();
            SimpleIoc.Default.Unregister<mIgnitionViewModel>();
            SimpleIoc.Default.Unregister<PreheatViewModel>();
            SimpleIoc.Default.Unregister<CuttingViewModel>();
            SimpleIoc.Default.Unregister<mSharedLEDsViewModel>();
            SimpleIoc.Default.Unregister<ParametersViewModel>();
            SimpleIoc.Default.Unregister<OxyClientVisualState>();
            SimpleIoc.Default.Unregister<OxyfuelPresetViewModel>();
            // This is the last type the static constructor registered. Keeping the two lists
            // matched ensures that no registration outlives Cleanup.
            SimpleIoc.Default.Unregister<OxyfuelPresetApplyForEachViewModel>();
        }
    }
}
