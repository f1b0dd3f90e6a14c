using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XInputModule;

namespace BrilaDex.Plugins.Pendant.Controllers
{
    /// <summary>
    /// XInput gamepads (Xbox 360/One): the active pad is polled every XInputStatePollingInterval; its buttons, the triggers
    /// (Button14, Button15) and the sticks (Axis0..3, past their dead zones) go to the core when the pad's packet changes.
    /// </summary>
    public class XInputController : PendantController
    {
        private const string PathTemplate = "XInput#{0}";
        private const float ThumbMax = 32767f;
        private const float TriggerMax = 255f;

        private Timer pollTimer;
        private int userIndex;
        private uint lastPacket;
        private readonly object pollLock = new object();

        public override IEnumerable<PendantControl> GetMappedButtons()
        {
            return PluginConstants.XInputButtonMappings.Values.Concat(new[] { PendantControl.Button14, PendantControl.Button15 });
        }

        public override IEnumerable<PendantControl> GetMappedAxes()
        {
            return new[] { PendantControl.Axis0, PendantControl.Axis1, PendantControl.Axis2, PendantControl.Axis3 };
        }

        public override IEnumerable<PendantDevice> GetAvailableDevices()
        {
            var devices = new List<PendantDevice>();
            for (int i = 0; i < XInput.MaxControllers; i++)
            {
                if (!XInput.TryGetState(i, out _))
                    continue;
                XInput.TryGetCapabilities(i, out var capabilities);
                devices.Add(new PendantDevice(string.Format(PathTemplate, i), PendantInputType.XInput,
                    PluginConstants.XInputLabel + " " + (i + 1), new DeviceID(capabilities.VendorId, capabilities.ProductId), i));
            }
            return devices;
        }

        protected override bool Start(PendantDevice device, IPendantProfile profile)
        {
            userIndex = (int)device.DeviceInfo;
            lastPacket = uint.MaxValue;
            pollTimer = new Timer(Poll, null, 0, PluginConstants.XInputStatePollingInterval);
            return true;
        }

        protected override void Stop()
        {
            pollTimer?.Dispose();
            pollTimer = null;
        }

        private void Poll(object timerState)
        {
            if (!Monitor.TryEnter(pollLock))
                return;
            try
            {
                if (!XInput.TryGetState(userIndex, out var state) || state.PacketNumber == lastPacket)
                    return;
                lastPacket = state.PacketNumber;
                var pad = state.Gamepad;

                var controls = new Dictionary<PendantControl, float>();
                AddMotion(controls, PendantControl.Axis0, Thumb(pad.LeftThumbX, PluginConstants.XInputLeftThumbDeadZone));
                AddMotion(controls, PendantControl.Axis1, Thumb(pad.LeftThumbY, PluginConstants.XInputLeftThumbDeadZone));
                AddMotion(controls, PendantControl.Axis2, Thumb(pad.RightThumbX, PluginConstants.XInputRightThumbDeadZone));
                AddMotion(controls, PendantControl.Axis3, Thumb(pad.RightThumbY, PluginConstants.XInputRightThumbDeadZone));
                foreach (var button in PluginConstants.XInputButtonMappings)
                    controls[button.Value] = pad.Buttons.HasFlag(button.Key) ? PluginConstants.FloatTrueValue : PluginConstants.FloatFalseValue;
                controls[PendantControl.Button14] = Trigger(pad.LeftTrigger);
                controls[PendantControl.Button15] = Trigger(pad.RightTrigger);
                SendState(controls);
            }
            finally
            {
                Monitor.Exit(pollLock);
            }
        }

        /// <summary>
        /// A stick's position in -1..1, 0 inside the dead zone.
        /// </summary>
        private static float Thumb(short value, short deadZone)
        {
            if (Math.Abs((int)value) < deadZone)
                return 0f;
            var range = ThumbMax - deadZone;
            var magnitude = Math.Min(Math.Abs((float)value) - deadZone, range) / range;
            return value < 0 ? -magnitude : magnitude;
        }

        private static float Trigger(byte value)
        {
            return value > PluginConstants.XInputTriggerDeadZone ? value / TriggerMax : PluginConstants.FloatFalseValue;
        }
    }
}
