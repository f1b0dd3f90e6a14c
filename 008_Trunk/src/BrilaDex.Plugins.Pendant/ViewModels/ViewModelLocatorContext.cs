/*
 * Registers the plugin's managers, core services, view models and device watcher in the
 * process-wide SimpleIoc.Default container, and exposes them as read-only properties for view
 * bindings. Registration happens once, in the static constructor, before the first locator
 * instance or static member is used. Cleanup removes the registered types again. The controller
 * and per-device view model properties resolve keyed instances, using the name of a
 * PendantInputType value as the key.
 */
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Controllers;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.Persistence;
using BrilaDex.Plugins.Pendant.Resources;
using BrilaDex.Plugins.Pendant.UsbNotificationModule;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    public class ViewModelLocatorContext
    {
        /// <summary>
        /// Runs once per application domain, so creating several locator instances does not repeat
        /// these registrations.
        /// </summary>
        static ViewModelLocatorContext()
        {
            // Passing true makes SimpleIoc build the instance now rather than on the first
            // GetInstance, so the resource manager, controls and XML configuration exist as soon
            // as the locator type is first touched.
            SimpleIoc.Default.Register<PendantResourceManager>(true);
            SimpleIoc.Default.Register<PendantProfileFactory>();

            SimpleIoc.Default.Register<PendantControls>(true);
            SimpleIoc.Default.Register<PendantThemeManager>();

            SimpleIoc.Default.Register<PendantLocalizationManager>();

            SimpleIoc.Default.Register<XMLConfig>(true);

            SimpleIoc.Default.Register<PendantDeviceManager>();

            SimpleIoc.Default.Register<PendantCore>();
            SimpleIoc.Default.Register<PendantKeyboardManager>();

            SimpleIoc.Default.Register<PendantMainViewModel>();

            SimpleIoc.Default.Register<PendantVisualState>();

            SimpleIoc.Default.Register<UsbNotification>();
        }


        /// <summary>
        /// The static constructor never runs a second time, so after these calls the matching
        /// properties cannot resolve their types until something registers them again.
        /// </summary>
        public void Cleanup()
        {
            SimpleIoc.Default.Unregister<PendantResourceManager>();
            SimpleIoc.Default.Unregister<PendantProfileFactory>();

            SimpleIoc.Default.Unregister<PendantControls>();
            SimpleIoc.Default.Unregister<PendantThemeManager>();

            SimpleIoc.Default.Unregister<XMLConfig>();

            SimpleIoc.Default.Unregister<PendantCore>();

            SimpleIoc.Default.Unregister<PendantKeyboardManager>();

            SimpleIoc.Default.Unregister<PendantLocalizationManager>();

            SimpleIoc.Default.Unregister<PendantMainViewModel>();

            SimpleIoc.Default.Unregister<PendantVisualState>();

            SimpleIoc.Default.Unregister<UsbNotification>();
        }

        /// <summary>
        /// The key is the enum name, e.g. PendantInputType.XInput gives "XInput". The instance
        /// registered under that key is cast to the concrete controller, so a different type under
        /// the same key throws InvalidCastException. Each read returns the container's cached
        /// instance for that key rather than a new controller.
        /// </summary>
        public XInputController XInputController => (XInputController)SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.XInput.ToString());
        
        public GenericHIDController DirectInputController => (GenericHIDController)SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.GenericHID.ToString());
        
        public ObneVikController ObneVikController => (ObneVikController)SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.ObneVik.ToString());
        public Whb04LPendantController Whb04LPendantController => (Whb04LPendantController)SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04LPendant.ToString());
        public WHB04BPendantController WHB04BPendantController => (WHB04BPendantController)SimpleIoc.Default.GetInstance<IPendantController>(PendantInputType.WHB04BPendant.ToString());

        /// <summary>
        /// Non-keyed GetInstance returns the container's single default instance for the type, so
        /// repeated reads of these properties yield the same object.
        /// </summary>
        public PendantMainViewModel PendantMainViewModel => SimpleIoc.Default.GetInstance<PendantMainViewModel>();

        public PendantSettingsViewModel PendantSettingsViewModel => SimpleIoc.Default.GetInstance<PendantSettingsViewModel>();

        public PendantLocalizationManager LocalizationManager => SimpleIoc.Default.GetInstance<PendantLocalizationManager>();

        public PendantCore PendantCore => SimpleIoc.Default.GetInstance<PendantCore>();

        public PendantKeyboardManager PendantKeyboardManager => SimpleIoc.Default.GetInstance<PendantKeyboardManager>();
        
        public XMLConfig XMLConfig => SimpleIoc.Default.GetInstance<XMLConfig>();

        public PendantControls PendantControls => SimpleIoc.Default.GetInstance<PendantControls>();

        public PendantResourceManager PendantResourceManager => SimpleIoc.Default.GetInstance<PendantResourceManager>();

        /// <summary>
        /// These view model keys match the controller keys above, so a device type's view model is
        /// found by the same enum name as its controller.
        /// </summary>
        public XInputControllerViewModel XInputControllerViewModel => (XInputControllerViewModel)SimpleIoc.Default.GetInstance<IPendantControllerViewModel>(PendantInputType.XInput.ToString());
        
        public ObneVikControllerViewModel ObneVikControllerViewModel => (ObneVikControllerViewModel)SimpleIoc.Default.GetInstance<IPendantControllerViewModel>(PendantInputType.ObneVik.ToString());
        /// <summary>
        /// Settings view models resolve through a separate interface, IPendantSettingsViewModel.
        /// SimpleIoc keeps keys per type, so the ObneVik key can name a different object here than
        /// in the controller view model lookup above.
        /// </summary>
        public ObneVikSettingsViewModel ObneVikSettingsViewModel => (ObneVikSettingsViewModel)SimpleIoc.Default.GetInstance<IPendantSettingsViewModel>(PendantInputType.ObneVik.ToString()); 

        public WHBPendantControllerViewModel WHBPendantControllerViewModel => (WHBPendantControllerViewModel)SimpleIoc.Default.GetInstance<IPendantControllerViewModel>(PendantInputType.WHB04LPendant.ToString());

        public WHB04BPendantControllerViewModel WHB04BPendantControllerViewModel => (WHB04BPendantControllerViewModel)SimpleIoc.Default.GetInstance<IPendantControllerViewModel>(PendantInputType.WHB04BPendant.ToString());

        public PendantVisualState PendantVisualState => SimpleIoc.Default.GetInstance<PendantVisualState>();

        public PendantProfileFactory PendantProfileFactory => SimpleIoc.Default.GetInstance<PendantProfileFactory>();
    }
}
