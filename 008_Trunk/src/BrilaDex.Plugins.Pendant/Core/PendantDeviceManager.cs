using System;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Controllers;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.ObneVikModule;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant.Core
{
    /// <summary>
    /// Registers a controller for each kind of pendant (key: its PendantInputType's name), lists the devices they find,
    /// runs the chosen device with the active profile and hands it the host's values for its display.
    /// </summary>
    public class PendantDeviceManager : IDisposable
    {
        private readonly object devicesLock = new object();
        private readonly Dictionary<PendantInputType, Func<IPendantController>> controllerFactories = new Dictionary<PendantInputType, Func<IPendantController>>
        {
            { PendantInputType.XInput, () => new XInputController() },
            { PendantInputType.ObneVik, () => new ObneVikController() },
            { PendantInputType.WHB04LPendant, () => new Whb04LPendantController() },
            { PendantInputType.WHB04BPendant, () => new WHB04BPendantController() },
            { PendantInputType.GenericHID, () => new GenericHIDController() },
        };
        private IPendantController currentController;
        private PendantDevice currentDevice;

        public event EventHandler<EventArgs<bool>> PendantDeviceManagerEventFired;

        public List<PendantDevice> SupportedDevices { get; private set; } = new List<PendantDevice>();

        public void Start(IControllerEventsSubscriber core)
        {
            foreach (var factory in controllerFactories)
            {
                var key = factory.Key.ToString();
                if (!SimpleIoc.Default.IsRegistered<IPendantController>(key))
                    SimpleIoc.Default.Register(factory.Value, key);
                GetController(factory.Key).ControllerEventFired += core.ControllerEventsHandler;
            }
            UpdateSupportedDevices();
        }

        private static IPendantController GetController(PendantInputType type)
        {
            return SimpleIoc.Default.GetInstance<IPendantController>(type.ToString());
        }

        /// <summary>
        /// Lists the devices of every controller again; an active device that is gone is let go.
        /// </summary>
        public void UpdateSupportedDevices()
        {
            lock (devicesLock)
            {
                SupportedDevices = controllerFactories.Keys.SelectMany(type => GetController(type).GetAvailableDevices()).ToList();
                if (currentDevice != null && !SupportedDevices.Any(d => d.InterfacePath == currentDevice.InterfacePath))
                {
                    var controller = currentController;
                    currentController = null;
                    currentDevice = null;
                    controller.Deactivate();
                }
            }
            PendantDeviceManagerEventFired?.Invoke(this, new EventArgs<bool>(true));
        }

        public void AddToSupportedDevices(string devicePath)
        {
            UpdateSupportedDevices();
        }

        public void RemoveFromSupportedDevices(string devicePath)
        {
            UpdateSupportedDevices();
        }

        /// <summary>
        /// Runs the device of the interface path with the profile, when the profile is for its kind; the device run before is let go.
        /// </summary>
        public void UpdateCurrentDeviceController(string interfacePath, IPendantProfile activeProfile)
        {
            lock (devicesLock)
            {
                var device = SupportedDevices.FirstOrDefault(d => d.InterfacePath == interfacePath && d.Type == activeProfile.DeviceType);
                var previous = currentController;
                currentController = null;
                currentDevice = null;
                previous?.Deactivate();
                if (device == null)
                    return;
                currentController = GetController(device.Type);
                currentDevice = device;
                currentController.Activate(device, activeProfile);
            }
        }

        public void HandleControlsUpdate(ControlStatePackage info)
        {
            currentController?.HandleControlsUpdate(info);
        }

        public void ApplyDeviceSettings(object settings)
        {
            if (settings is IPData ipData)
                ((ObneVikController)GetController(PendantInputType.ObneVik)).ApplySettings(ipData);
        }

        public void Dispose()
        {
            lock (devicesLock)
            {
                currentController = null;
                currentDevice = null;
                foreach (var type in controllerFactories.Keys)
                    GetController(type).Dispose();
            }
        }
    }
}
