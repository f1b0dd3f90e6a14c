using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.ObneVikModule;
using BrilaDex.Plugins.Pendant.ObneVikModule.Devices;


namespace BrilaDex.Plugins.Pendant.Controllers
{
    /// <summary>
    /// ObneVik (PLCM-R1) network pendants, found by ZennoRix LAN discovery (family Pendant). The active one is polled every
    /// ObneVikPollingInterval: F1..F5, -/+ keys, the axis selector (Switch0), the wheel (Encoder0) and the FRO potentiometer
    /// (Axis4, scaled into its shortcut's range). A pendant silent for ObneVikSearchTimeOut is let go.
    /// </summary>
    public class ObneVikController : PendantController
    {
        private static readonly ObneVikAxis[] SelectorPositions = { ObneVikAxis.Off, ObneVikAxis.X, ObneVikAxis.Y, ObneVikAxis.Z, ObneVikAxis.A };

        private readonly object pollLock = new object();
        private ObneVikDevice link;
        private Timer pollTimer;
        private DateTime lastAnswer;
        private MinMaxPair potentiometerRange = new MinMaxPair(PluginConstants.DefaultPercentMinValue, PluginConstants.DefaultPercentMaxValue);
        private IPDevDescr lastFound;

        public override IEnumerable<PendantControl> GetMappedButtons()
        {
            return PluginConstants.ObneVikButtonMappings.Values;
        }

        public override IEnumerable<PendantControl> GetMappedAxes()
        {
            return PluginConstants.ObneVikAxisMappings.Values.Where(c => c != PendantControl.None);
        }

        public override IEnumerable<PendantDevice> GetAvailableDevices()
        {
            var found = ZennoRix.Devices.DiscoveryUDP.Search(ZennoRix.Devices.DevFamily.Pendant).OfType<ZennoRix.Devices.IPDevDescr>().Select(d => new IPDevDescr(d)).ToList();
            lastFound = found.FirstOrDefault() ?? lastFound;
            return found.Select(d => new PendantDevice(d.Address.ToString(), PendantInputType.ObneVik,
                PluginConstants.ObneVikLabel + " " + d.Address, new DeviceID(), d)).ToList();
        }

        protected override bool Start(PendantDevice device, IPendantProfile profile)
        {
            var found = device.DeviceInfo as IPDevDescr;
            if (found == null)
                return false;
            var fro = (profile as ObneVikProfile)?.AxisShortcuts.FirstOrDefault(a => a.Button == PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO]);
            if (fro != null)
                potentiometerRange = new MinMaxPair(fro.MinValue, fro.MaxValue);
            link = new ObneVikDevice(found.Address, PluginConstants.ObneVikPollingInterval);
            lastAnswer = DateTime.Now;
            pollTimer = new Timer(Poll, null, 0, PluginConstants.ObneVikPollingInterval);
            return true;
        }

        protected override void Stop()
        {
            lock (pollLock)
            {
                pollTimer?.Dispose();
                pollTimer = null;
                link?.Dispose();
                link = null;
            }
        }

        /// <summary>
        /// Sends IP settings to the active pendant, or else to the one found last.
        /// </summary>
        public bool ApplySettings(IPData settings)
        {
            lock (pollLock)
            {
                if (link != null)
                    return link.ApplySettings(settings);
            }
            if (lastFound == null)
                return false;
            using (var device = new ObneVikDevice(lastFound.Address, PluginConstants.ObneVikSearchInterval))
                return device.ApplySettings(settings);
        }

        private void Poll(object timerState)
        {
            if (!Monitor.TryEnter(pollLock))
                return;
            bool lost = false;
            try
            {
                if (link == null)
                    return;
                var answer = link.ReadState();
                if (answer == null)
                {
                    lost = (DateTime.Now - lastAnswer).TotalMilliseconds > PluginConstants.ObneVikSearchTimeOut;
                    return;
                }
                lastAnswer = DateTime.Now;

                var state = new Dictionary<PendantControl, float>();
                var selector = answer.Selector < SelectorPositions.Length ? SelectorPositions[answer.Selector] : ObneVikAxis.Off;
                AddSwitch(state, PendantControl.Switch0, PluginConstants.ObneVikAxisMappings[selector]);
                AddMotion(state, PendantControl.Encoder0, (float)(answer.WheelCounts * PluginConstants.EncoderValueStep));
                var fro = potentiometerRange.MinValue + answer.Potentiometer / PluginConstants.DefaultPercentMaxValue * (potentiometerRange.MaxValue - potentiometerRange.MinValue);
                AddChanged(state, PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO], (float)fro);
                foreach (var button in PluginConstants.ObneVikButtonMappings)
                    state[button.Value] = (answer.Keys & (1 << (int)button.Key)) != 0 ? PluginConstants.FloatTrueValue : PluginConstants.FloatFalseValue;
                SendState(state);
            }
            finally
            {
                Monitor.Exit(pollLock);
            }
            if (lost)
                Deactivate();
        }
    }

    /// <summary>
    /// Generic HID game controllers: no profile type exists for them in the plug-in, so none is offered.
    /// </summary>
    public class GenericHIDController : PendantController
    {
        public override IEnumerable<PendantControl> GetMappedButtons()
        {
            return Enumerable.Empty<PendantControl>();
        }

        public override IEnumerable<PendantControl> GetMappedAxes()
        {
            return Enumerable.Empty<PendantControl>();
        }

        public override IEnumerable<PendantDevice> GetAvailableDevices()
        {
            return Enumerable.Empty<PendantDevice>();
        }

        protected override bool Start(PendantDevice device, IPendantProfile profile)
        {
            return false;
        }

        protected override void Stop()
        {
        }
    }
}
