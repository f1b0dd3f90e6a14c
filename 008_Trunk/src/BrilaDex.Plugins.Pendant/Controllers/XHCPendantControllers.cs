using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Helpers;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XHCModule;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant.Controllers
{
    /// <summary>
    /// An XHC pendant model: found and run through XHCController (one for the listing, one for the active device, since a
    /// listing renews the entities an active device's receiver and transmitter hang on); its display is refreshed every
    /// WHBDisplayUpdateInterval after the host's values or a switch changed.
    /// </summary>
    public abstract class XHCPendantController : PendantController
    {
        private readonly XHCDevices model;
        private readonly PendantInputType inputType;
        private readonly string deviceName;
        private readonly XHCController scanner = new XHCController();
        private XHCController active;
        private ShuttleInfo activeDevice;
        private Timer displayTimer;
        private volatile bool displayChanged;

        protected readonly PendantControls Controls = SimpleIoc.Default.GetInstance<PendantControls>();
        protected readonly PendantVisualState VisualState = SimpleIoc.Default.GetInstance<PendantVisualState>();
        protected float EncoderFullSpeedValue = PluginConstants.WhbEncoderSpeedDividerDefalut;

        protected XHCPendantController(XHCDevices model, PendantInputType inputType, string deviceName)
        {
            this.model = model;
            this.inputType = inputType;
            this.deviceName = deviceName;
        }

        public override IEnumerable<PendantDevice> GetAvailableDevices()
        {
            return scanner.GetAvailableDevices(model).ToList().Select(info => new PendantDevice(info.InstanceGUID, inputType, deviceName,
                new DeviceID(info.VendorID, info.ProductID), info)).ToList();
        }

        protected override bool Start(PendantDevice device, IPendantProfile profile)
        {
            active = new XHCController();
            activeDevice = active.GetAvailableDevices(model).ToList().FirstOrDefault(info => info.InstanceGUID == device.InterfacePath);
            if (activeDevice == null)
                return false;
            EncoderFullSpeedValue = (float)GetEncoderFullSpeedValue(profile);
            active.DeviceStateChanged += HandleStateChanged;
            active.Activate(activeDevice);
            displayChanged = true;
            displayTimer = new Timer(UpdateDisplay, null, 0, PluginConstants.WHBDisplayUpdateInterval);
            return true;
        }

        protected override void Stop()
        {
            displayTimer?.Dispose();
            displayTimer = null;
            active.DeviceStateChanged -= HandleStateChanged;
            active.Deactivate(activeDevice);
            activeDevice = null;
        }

        public override void HandleControlsUpdate(ControlStatePackage info)
        {
            displayChanged = true;
        }

        private void HandleStateChanged(object sender, EventArgs<ShuttleState> args)
        {
            var state = new Dictionary<PendantControl, float>();
            AddControls(state, args.Data.DataPacket);
            SendState(state);
        }

        private void UpdateDisplay(object timerState)
        {
            var device = activeDevice;
            if (!displayChanged || device == null)
                return;
            displayChanged = false;
            active.UpdateValues(device, GetDisplayValues());
        }

        protected float Wheel(sbyte counts)
        {
            return counts / EncoderFullSpeedValue;
        }

        protected abstract double GetEncoderFullSpeedValue(IPendantProfile profile);

        protected abstract void AddControls(Dictionary<PendantControl, float> state, ShuttleStatePacket packet);

        protected abstract ShuttleValue GetDisplayValues();
    }

    /// <summary>
    /// XHC WHB04-L: axis switch (Switch0: Off, X, Y, Z, A, spindle, feed), wheel and 18 keys; coordinates, overrides and step on its display.
    /// </summary>
    public class Whb04LPendantController : XHCPendantController
    {
        public Whb04LPendantController()
            : base(XHCDevices.WHB04L, PendantInputType.WHB04LPendant, PluginConstants.Whb04LDeviceName)
        {
        }

        public override IEnumerable<PendantControl> GetMappedButtons()
        {
            return PluginConstants.WHBPendantButtonMappings.Values;
        }

        public override IEnumerable<PendantControl> GetMappedAxes()
        {
            return PluginConstants.WHBPendantAxisMappings.Values.Where(c => c != PendantControl.None);
        }

        protected override double GetEncoderFullSpeedValue(IPendantProfile profile)
        {
            return (profile as Whb04LPendantProfile)?.EncoderFullSpeedValue ?? PluginConstants.WhbEncoderSpeedDividerDefalut;
        }

        protected override void AddControls(Dictionary<PendantControl, float> state, ShuttleStatePacket packet)
        {
            var p = (WHB04LStatePacket)packet;
            PluginConstants.WHBPendantAxisMappings.TryGetValue(p.SwitchPosition, out var axis);
            AddSwitch(state, PendantControl.Switch0, axis);
            AddMotion(state, PendantControl.Encoder0, Wheel(p.EncoderVelocity));
            foreach (var button in PluginConstants.WHBPendantButtonMappings)
                state[button.Value] = button.Key == p.FirstButton || button.Key == p.SecondButton ? PluginConstants.FloatTrueValue : PluginConstants.FloatFalseValue;
        }

        protected override ShuttleValue GetDisplayValues()
        {
            return new WHB04LValue
            {
                WorkX = Controls.GetHostControlValue(PMID.AxisXCoordID),
                WorkY = Controls.GetHostControlValue(PMID.AxisYCoordID),
                WorkZ = Controls.GetHostControlValue(PMID.AxisZCoordID),
                MachineX = Controls.GetHostControlValue(PMID.AxisMCoordXID),
                MachineY = Controls.GetHostControlValue(PMID.AxisMCoordYID),
                MachineZ = Controls.GetHostControlValue(PMID.AxisMCoordZID),
                FRO = Controls.GetHostControlValue(PMID.FRCurPercentID),
                SRO = Controls.GetHostControlValue(PMID.SpCurPercentID),
                CurrentFeed = Controls.GetHostControlValue(PMID.FRCurMinuteID),
                CurrentSpindle = Controls.GetHostControlValue(PMID.SpCurMinuteID),
                StepValue = GetStepDisplayMode(),
                CurrentUnits = (byte)Controls.GetHostControlValue(PMID.LEDCurrentServerUnitsID)
            };
        }

        /// <summary>
        /// Continuous jog, or the step of incremental jog (0.001, 0.01, 0.1, 1).
        /// </summary>
        private JogStepDisplayMode GetStepDisplayMode()
        {
            if (Controls.GetHostControlValue(PMID.BtnJogModeIncID) < 1)
                return JogStepDisplayMode.Continuous;
            var step = Controls.GetHostControlValue(PMID.JogStepID);
            if (step <= 0.001 + PluginConstants.MinDoubleValueDifference)
                return JogStepDisplayMode.One;
            if (step <= 0.01 + PluginConstants.MinDoubleValueDifference)
                return JogStepDisplayMode.Ten;
            if (step <= 0.1 + PluginConstants.MinDoubleValueDifference)
                return JogStepDisplayMode.Hundred;
            return JogStepDisplayMode.Thousand;
        }
    }

    /// <summary>
    /// XHC WHB04B: axis knob (Switch0), feed knob (Switch1), wheel and 13 keys, Fn acting as modifier; three text lines on its display.
    /// </summary>
    public class WHB04BPendantController : XHCPendantController
    {
        private readonly WHB04BDisplayInfoBuilder displayBuilder = new WHB04BDisplayInfoBuilder();
        private WHB04BSwitchControl axisSwitch = WHB04BSwitchControl.Off;
        private WHB04BSwitchControl jogSwitch = WHB04BSwitchControl.Continuous;

        public WHB04BPendantController()
            : base(XHCDevices.WHB04B, PendantInputType.WHB04BPendant, PluginConstants.Whb04BDeviceName)
        {
        }

        public override IEnumerable<PendantControl> GetMappedButtons()
        {
            return PluginConstants.WHB04BPendantButtonMappings.Values.Where(c => c != PendantControl.None);
        }

        public override IEnumerable<PendantControl> GetMappedAxes()
        {
            return PluginConstants.WHB04BPendantAxisMappings.Values.Where(c => c != PendantControl.None);
        }

        protected override double GetEncoderFullSpeedValue(IPendantProfile profile)
        {
            return (profile as Whb04BPendantProfile)?.EncoderFullSpeedValue ?? PluginConstants.WhbEncoderSpeedDividerDefalut;
        }

        protected override void AddControls(Dictionary<PendantControl, float> state, ShuttleStatePacket packet)
        {
            var p = (WHB04BStatePacket)packet;
            if (PluginConstants.WHB04BPendantAxisMappings.TryGetValue(p.AxisSwitchPosition, out var axis))
            {
                axisSwitch = p.AxisSwitchPosition;
                AddSwitch(state, PendantControl.Switch0, axis);
            }
            if (PluginConstants.WHB04BPendantAxisMappings.TryGetValue(p.JogModeSwitchPosition, out var jog))
            {
                jogSwitch = p.JogModeSwitchPosition;
                AddSwitch(state, PendantControl.Switch1, jog);
            }
            AddMotion(state, PendantControl.Encoder0, Wheel(p.EncoderVelocity));
            foreach (var button in PluginConstants.WHB04BPendantButtonMappings)
            {
                if (button.Value != PendantControl.None)
                    state[button.Value] = button.Key == p.FirstButton || button.Key == p.SecondButton ? PluginConstants.FloatTrueValue : PluginConstants.FloatFalseValue;
            }
            HandleControlsUpdate(null);
        }

        protected override ShuttleValue GetDisplayValues()
        {
            return new WHB04BValue(displayBuilder.BuildDisplayString(PendantHelpers.GetGeneralModules(VisualState.LoadedModule), axisSwitch, jogSwitch));
        }
    }
}
