/*
 * Sets up the SimpleIoc default container as the CommonServiceLocator provider and registers
 * PlasmaServer with every view model that the bindings use. Each property resolves its type
 * through ServiceLocator.Current. Because that is backed by SimpleIoc.Default, bindings and code
 * that call SimpleIoc directly, such as TextLengthValidationRule, get the same instances.
 * UnregisterVeiwModels removes the same ten types that the static constructor registers.
 */
using GalaSoft.MvvmLight.Ioc;

using CommonServiceLocator;

using BrilaDex.GUI.Plasma.Server;
using BrilaDex.GUI.Plasma.ViewModels.Features;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class PlasmaViewModelLocator
    {
        /// <summary>
        /// The static constructor runs once, before the first use of this class. Code that resolves
        /// these types directly from SimpleIoc.Default depends on this registration having already
        /// run.
        /// </summary>
        static PlasmaViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            // Register without an instance or factory defers creation until the first GetInstance
            // call for that type.
            SimpleIoc.Default.Register<PlasmaServer>();
            SimpleIoc.Default.Register<PlasmaMainWindowViewModel>();
            SimpleIoc.Default.Register<MoveParamsViewModel>();
            SimpleIoc.Default.Register<RegulationParamsViewModel>();
            SimpleIoc.Default.Register<WorkingProcessViewModel>();
            SimpleIoc.Default.Register<PlasmaSettingsViewModel>();
            SimpleIoc.Default.Register<PresetViewModel>();
            SimpleIoc.Default.Register<PresetApplyForEachViewModel>();
            SimpleIoc.Default.Register<PlasmaClientVisualState>();
            SimpleIoc.Default.Register<FeaturesViewModel>();
        }

        /// <summary>
        /// Главная модель
        /// </summary>
        public PlasmaMainWindowViewModel PlasmaMainWindowViewModel { get { return ServiceLocator.Current.GetInstance<PlasmaMainWindowViewModel>(); } }

        /// <summary>
        /// Модель параметров перемещения
        /// </summary>
        public MoveParamsViewModel MoveParamsViewModelProperty { get { return ServiceLocator.Current.GetInstance<MoveParamsViewModel>(); } }

        /// <summary>
        /// Модель параметров регулирования
        /// </summary>
        public RegulationParamsViewModel RegulationParamsViewModelProperty { get { return ServiceLocator.Current.GetInstance<RegulationParamsViewModel>(); } }

        /// <summary>
        /// Модель параметров техпроцессов
        /// </summary>
        public WorkingProcessViewModel WorkingProcessViewModelProperty { get { return ServiceLocator.Current.GetInstance<WorkingProcessViewModel>(); } }

        /// <summary>
        /// Модель настроек
        /// </summary>
        public PlasmaSettingsViewModel PlasmaSettingsViewModel { get { return ServiceLocator.Current.GetInstance<PlasmaSettingsViewModel>(); } }

        /// <summary>
        /// Модель пресета
        /// </summary>
        public PresetViewModel PresetViewModelProperty { get { return ServiceLocator.Current.GetInstance<PresetViewModel>(); } }

        /// <summary>
        /// Модель multi-apply
        /// </summary>
        public PresetApplyForEachViewModel PresetApplyForEachViewModelProperty { get { return ServiceLocator.Current.GetInstance<PresetApplyForEachViewModel>(); } }

        /// <summary>
        /// Модель состояния клиента
        /// </summary>
        public PlasmaClientVisualState PlasmaClientVisualState { get { return ServiceLocator.Current.GetInstance<PlasmaClientVisualState>(); } }

        /// <summary>
        /// Each getter asks the container again instead of caching the result. With SimpleIoc's
        /// default keyless registration, repeated calls return the same instance.
        /// </summary>
        public FeaturesViewModel FeaturesViewModelProperty { get { return ServiceLocator.Current.GetInstance<FeaturesViewModel>(); } }

        /// <summary>
        /// Отменяет регистрацию моделей
        /// </summary>
        internal static void UnregisterVeiwModels()
        {
            // Unregistering removes both the cached instance and the registration. The static
            // constructor never runs again, so nothing in this class registers these types a
            // second time.
            SimpleIoc.Default.Unregister<PlasmaMainWindowViewModel>();
            SimpleIoc.Default.Unregister<MoveParamsViewModel>();
            SimpleIoc.Default.Unregister<RegulationParamsViewModel>();
            SimpleIoc.Default.Unregister<WorkingProcessViewModel>();
            SimpleIoc.Default.Unregister<PlasmaServer>();
            SimpleIoc.Default.Unregister<PlasmaSettingsViewModel>();
            SimpleIoc.Default.Unregister<PresetViewModel>();
            SimpleIoc.Default.Unregister<PresetApplyForEachViewModel>();
            SimpleIoc.Default.Unregister<PlasmaClientVisualState>();
            SimpleIoc.Default.Unregister<FeaturesViewModel>();
        }
    }
}
