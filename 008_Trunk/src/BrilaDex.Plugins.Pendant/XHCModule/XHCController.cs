/*
 * Finds pendant HID interfaces through HidSharp, groups them into per-device entries that each
 * hold an input and an output channel, and drives one active device at a time. GetAvailableDevices
 * must run first, because it rebuilds availableDevices, the map that Activate, UpdateValues and
 * Deactivate look devices up in. Activate builds a receiver and transmitter that match the device
 * model and subscribes HandleStateChanged. HandleStateChanged forwards only changed states from
 * currentDevice through DeviceStateChanged. UpdateValues turns a ShuttleValue into a
 * model-specific output frame and sends it through the active transmitter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HidSharp;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Helpers;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class XHCController : IShuttleInterface
    {
        /// <summary>
        /// Created only in Initialize, so it stays null when the controller is built in designer
        /// mode.
        /// </summary>
        HidDeviceLoader deviceLoader;

        /// <summary>
        /// The one device whose events are forwarded: Activate sets it, Deactivate clears it, and
        /// GetActiveDevices reports it.
        /// </summary>
        ShuttleInfo currentDevice = null;
        public event EventHandler<EventArgs<ShuttleState>> DeviceStateChanged;
        protected void OnDeviceStateChanged(ShuttleState data)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave a null handler to be invoked.
            var handler = DeviceStateChanged;
            if (handler != null)
                handler(this, new EventArgs<ShuttleState>(data));
        }

        private ShuttleValue lastKnownValue = new ShuttleValue();

        /// <summary>
        /// These two fixed bytes and the day of the month, read once when the controller is
        /// created, are passed to every frame, receiver and transmitter, so all of them share the
        /// same values for the controller's lifetime.
        /// </summary>
        private byte[] magicBytes = new byte[] { 0xFD, 0xFE };
        private byte day = (byte)DateTime.Now.Day;

        /// <summary>
        /// Keyed by ShuttleInfo equality; each entry gathers the channels found for its key and,
        /// once activated, holds its receiver and transmitter.
        /// </summary>
        private Dictionary<ShuttleInfo, ShuttleDeviceEntity> availableDevices = new Dictionary<ShuttleInfo, ShuttleDeviceEntity>();

        public XHCController()
        {
            // In designer mode Initialize is skipped and deviceLoader stays null, so
            // GetAvailableDevices can be used only at run time.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            Initialize();
        }

        void Initialize()
        {
            deviceLoader = new HidDeviceLoader();
        }

        public IEnumerable<ShuttleInfo> GetAvailableDevices(XHCDevices devices)
        {
            // The map is rebuilt from scratch, so only devices found by this scan can later be
            // activated, updated or deactivated.
            availableDevices.Clear();
            // first gather all known devices
            foreach (var device in deviceLoader.GetDevices())
            {
                // Only vendor/product pairs accepted by IsWHBDevice are kept; every other HID
                // device is skipped.
                if (PendantHelpers.IsWHBDevice(new Models.DeviceID(device.VendorID, device.ProductID)))
                {
                    var shuttleInfo = new ShuttleInfo(device.VendorID, device.ProductID, PendantHelpers.GetInstanceGUIDString(device.DevicePath));

                    // When a later interface maps to a key already in the map, it is registered
                    // onto the existing entry, so one entry can gather both an input and an output
                    // channel.
                    if (!availableDevices.ContainsKey(shuttleInfo))
                    {
                        availableDevices.Add(shuttleInfo, new ShuttleDeviceEntity());

                        RegisterDeviceChannel(shuttleInfo, device);
                    }
                    else
                    {
                        RegisterDeviceChannel(shuttleInfo, device);
                    }
                }
            }
            // Keeps only keys whose ProductID equals the integer value of devices, while Unknown
            // returns every key. Where is lazy, so it reads the map when the result is enumerated,
            // not when this method returns.
            if (devices != XHCDevices.Unknown)
                return availableDevices.Keys.Where(x => x.ProductID == (int)devices);
            else
                return availableDevices.Keys;
        }

        /// <summary>
        /// Sorts an interface into its entry's input or output slot. Input is tested first, so an
        /// interface that matches both becomes the input channel. Any exception is swallowed and
        /// leaves the entry unchanged.
        /// </summary>
        void RegisterDeviceChannel(ShuttleInfo device, HidDevice hidDevice)
        {
            try
            {
                if (IsInputChannel(hidDevice))
                {
                    availableDevices[device].IOChannels.InputChannel = hidDevice;
                }
                else if (IsOutputChannel(hidDevice))
                {
                    availableDevices[device].IOChannels.OutputChannel = hidDevice;
                }
                else
                {
                    PMExceptionHandler.LogMessage("Unknown WHB device type found", PMExceptionHandler.Level.Debug, "PendantSupport");
                }
            }
            catch (Exception) { }
        }

        bool IsInputChannel(HidDevice device)
        {
            // Input interfaces are recognised by product ID plus input report length: 6 bytes for
            // 0xEB70 (WHB04L) and 8 bytes for 0xEB93 (WHB04B).
            return (device.ProductID == 0xEB70 && device.MaxInputReportLength == 6) || (device.ProductID == 0xEB93 && device.MaxInputReportLength == 8); 
        }

        bool IsOutputChannel(HidDevice device)
        {
            // Any interface with 8-byte feature reports counts as output, whatever its product ID.
            return device.MaxFeatureReportLength == 8;
        }

        public IEnumerable<ShuttleInfo> GetActiveDevices()
        {
            // Returns a new list holding zero or one device, so callers cannot change controller
            // state through it.
            var returnValue = new List<ShuttleInfo>();
            if (currentDevice != null)
                returnValue.Add(currentDevice);
            return returnValue;
        }

        public void UpdateValues(ShuttleInfo device, ShuttleValue values)
        {
            ShuttleDeviceEntity deviceEntity;
            // Does nothing if the device is not in the latest scan, or if it has no transmitter
            // because it was never activated or has been deactivated.
            if (availableDevices.TryGetValue(device, out deviceEntity))
            {
                if (deviceEntity.Transmitter != null)
                {
                    var packet = ShuttleValueToFrame(values);
                    deviceEntity.Transmitter.SendPacket(packet);
                }
            }
        }

        private object ShuttleValueToFrame(ShuttleValue values)
        {
            // The cast must match DeviceModel. A WHB04BValue sets DeviceModel to WHB04B in its
            // constructors, so it takes the WHB04B case, but a plain ShuttleValue marked WHB04L
            // would throw InvalidCastException. Unknown models give null.
            switch (values.DeviceModel)
            {
                case XHCDevices.WHB04L:
                    var whb04lValue = (WHB04LValue)values;
                    return new WHB04LOutputFrame(magicBytes[0], magicBytes[1], day,
                        whb04lValue.WorkX, whb04lValue.WorkY, whb04lValue.WorkZ, whb04lValue.MachineX, whb04lValue.MachineY, whb04lValue.MachineZ,
                        whb04lValue.FRO, whb04lValue.SRO, whb04lValue.CurrentFeed, whb04lValue.CurrentSpindle, whb04lValue.StepValue, whb04lValue.CurrentUnits);
                case XHCDevices.WHB04B:
                    var whb04bValue = (WHB04BValue)values;
                    return new WHB04BOutputFrame(magicBytes[0], magicBytes[1], day, whb04bValue.StringToDisplay);
                case XHCDevices.Unknown:
                default:
                    return null;
            }
        }

        public void Activate(ShuttleInfo device)
        {
            // A null device is ignored, and the current activation stays as it is.
            if (device == null)
                return;

            ShuttleDeviceEntity deviceEntity;
            if (availableDevices.TryGetValue(device, out deviceEntity))
            {
                // currentDevice changes as soon as the device is found in the map, before its
                // model is checked.
                currentDevice = device;

                // Any receiver or transmitter from an earlier activation is released first.
                // Unsubscribing before Dispose keeps a reactivation from adding a second
                // HandleStateChanged subscription.
                if (deviceEntity.Receiver != null)
                {
                    deviceEntity.Receiver.DeviceStateChanged -= HandleStateChanged;
                    deviceEntity.Receiver.Dispose();
                }
                if (deviceEntity.Transmitter != null)
                    deviceEntity.Transmitter.Dispose();

                var channels = deviceEntity.IOChannels;

                if (IsWHB04L(device))
                {
                    deviceEntity.Receiver = new WHB04LReceiver(device, channels.InputChannel, day);
                    deviceEntity.Transmitter = new WHB04LTransmitter(channels.OutputChannel, day);

                    // The handler is attached before Start, so no state change raised as the
                    // receiver starts is missed.
                    deviceEntity.Receiver.DeviceStateChanged += HandleStateChanged;

                    deviceEntity.Receiver.Start();

                    // Initialize the device state
                    var packet = new WHB04LOutputFrame(magicBytes[0], magicBytes[1], day, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, 0.0d, JogStepDisplayMode.Continuous, 0);
                    deviceEntity.Transmitter.SendPacket(packet);
                }
                else if (IsWHB04B(device))
                {
                    deviceEntity.Receiver = new WHB04BReceiver(device, channels.InputChannel, day);
                    deviceEntity.Transmitter = new WHB04BTransmitter(channels.OutputChannel, day);

                    deviceEntity.Receiver.DeviceStateChanged += HandleStateChanged;

                    deviceEntity.Receiver.Start();
                }
                else
                {
                    // A device that matches neither product ID throws here, after the previous
                    // receiver and transmitter have already been disposed.
                    throw new ArgumentOutOfRangeException("Unknown XHC device");
                }
            }
        }
        bool IsWHB04L(ShuttleInfo device)
        {
            return device.ProductID == 0xEB70; // WHB04L
        }
        bool IsWHB04B(ShuttleInfo device)
        {
            return device.ProductID == 0xEB93; // WHB04B
        }

        public void Deactivate(ShuttleInfo device)
        {
            // Returns early when no device is active. Otherwise the given device's receiver and
            // transmitter are released and set to null so UpdateValues stops sending, and
            // currentDevice is cleared.
            if (currentDevice == null)
                return;

            ShuttleDeviceEntity deviceEntity;
            if (availableDevices.TryGetValue(device, out deviceEntity))
            {
                if (deviceEntity.Receiver != null)
                {
                    deviceEntity.Receiver.DeviceStateChanged -= HandleStateChanged;
                    deviceEntity.Receiver.Dispose();
                    deviceEntity.Receiver = null;
                }
                if (deviceEntity.Transmitter != null)
                {
                    deviceEntity.Transmitter.Dispose();
                    deviceEntity.Transmitter = null;
                }
                currentDevice = null;
            }
        }

        private void HandleStateChanged(object sender, EventArgs<ShuttleState> args)
        {
            if (args.Data.SourceDevice.Equals(currentDevice)) // Only handle the events coming from the shuttle we activated
            {
                ShuttleDeviceEntity deviceEntity;
                // Forwards a state only when its packet differs from the entry's LastState, so a
                // report equal to that stored state raises no event.
                if (availableDevices.TryGetValue(args.Data.SourceDevice, out deviceEntity))
                {
                    if (!args.Data.DataPacket.Equals(deviceEntity.LastState))
                    {
                        OnDeviceStateChanged(args.Data);
                    }
                }
            }
        }
    }
}
