using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Models;

namespace BrilaDex.Plugins.Pendant.Controllers
{
    /// <summary>
    /// What the controllers share: the event to the core and the state of the device's controls. A state sent holds every
    /// button (pressed 1, else 0, so combinations and releases are seen), a switch only when it moved, and the wheel or an
    /// axis only while it moves or when it stops.
    /// </summary>
    public abstract class PendantController : IPendantController
    {
        private readonly Dictionary<PendantControl, float> lastValues = new Dictionary<PendantControl, float>();
        private bool active;

        public event EventHandler<EventArgs<ControllerEventContext>> ControllerEventFired;

        protected void OnControllerEventFired(ControllerEventContext data)
        {
            ControllerEventFired?.Invoke(this, new EventArgs<ControllerEventContext>(data));
        }

        public abstract IEnumerable<PendantControl> GetMappedButtons();
        public abstract IEnumerable<PendantControl> GetMappedAxes();
        public abstract IEnumerable<PendantDevice> GetAvailableDevices();

        public void Activate(PendantDevice device, IPendantProfile profile)
        {
            Deactivate();
            lastValues.Clear();
            if (Start(device, profile))
            {
                active = true;
                OnControllerEventFired(new ControllerEventContext(ControllerEventType.DeviceConnectionStateChanged, PendantConnectionState.Connected));
            }
        }

        public void Deactivate()
        {
            if (!active)
                return;
            active = false;
            Stop();
            OnControllerEventFired(new ControllerEventContext(ControllerEventType.DeviceConnectionStateChanged, PendantConnectionState.Disconnected));
        }

        public virtual void HandleControlsUpdate(ControlStatePackage info)
        {
        }

        /// <summary>
        /// Opens the device and starts reading it; false when it can't be opened.
        /// </summary>
        protected abstract bool Start(PendantDevice device, IPendantProfile profile);

        protected abstract void Stop();

        /// <summary>
        /// A switch position: sent when it differs from the last one sent.
        /// </summary>
        protected void AddSwitch(Dictionary<PendantControl, float> state, PendantControl switchControl, PendantControl position)
        {
            AddChanged(state, switchControl, (float)(int)position);
        }

        protected void AddChanged(Dictionary<PendantControl, float> state, PendantControl control, float value)
        {
            if (lastValues.TryGetValue(control, out var last) && last == value)
                return;
            lastValues[control] = value;
            state[control] = value;
        }

        /// <summary>
        /// A wheel or stick: sent while it is off its rest, and once when it comes back to it.
        /// </summary>
        protected void AddMotion(Dictionary<PendantControl, float> state, PendantControl control, float value)
        {
            lastValues.TryGetValue(control, out var last);
            lastValues[control] = value;
            if (value != 0 || last != 0)
                state[control] = value;
        }

        protected void SendState(Dictionary<PendantControl, float> state)
        {
            if (state.Count > 0)
                OnControllerEventFired(new ControllerEventContext(ControllerEventType.ControlsChanged, state));
        }

        public void Dispose()
        {
            Deactivate();
        }
    }
}
