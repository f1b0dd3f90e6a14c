using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XHCModule;
using PendantStandIn;
using Xunit;

namespace BrilaDex.Tests.Pendant
{
    /// <summary>
    /// Reports of the stand-in pendants through the plug-in's receivers and controllers into PendantCore, whose
    /// ControlActions reach the host through PluginMain; the host's values back to the pendants' displays.
    /// The ObneVik stand-in answers discovery on the fixed port 5001, as the boards do: these tests run with theirs.
    /// </summary>
    [Collection("Boards")]
    public class PendantCoreTests : IClassFixture<PendantRig>
    {
        private const byte B_Stop = 0x02, B_Start = 0x03, B_Zero = 0x09, B_Fn = 0x0C;
        private const byte B_KnobLow = 0x0E, B_KnobFeed = 0x1A, B_AxisX = 0x11, B_AxisOff = 0x06;

        private readonly PendantRig rig;

        public PendantCoreTests(PendantRig rig)
        {
            this.rig = rig;
        }

        private static Whb04BPendantProfile Whb04BProfile()
        {
            var buttons = PluginConstants.WHB04BPendantButtonMappings;
            var axes = PluginConstants.WHB04BPendantAxisMappings;
            var profile = new Whb04BPendantProfile(0, ModuleType.Milling, PendantInputType.WHB04BPendant) { EncoderFullSpeedValue = 20 };
            profile.Modifiers.Add(new ModifierMapping(ModifierButtons.LB, buttons[WHB04BPendantControl.LOCK]));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, buttons[WHB04BPendantControl.MachineStop]));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnGcodeRewindId, buttons[WHB04BPendantControl.MachineStop], ModifierButtons.LB));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, buttons[WHB04BPendantControl.StartPause]));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroAllAxesID, buttons[WHB04BPendantControl.ZeroStep]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogXAnalogID, axes[WHB04BSwitchControl.X]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogCurrentAxisLowID, axes[WHB04BSwitchControl.InchCurrent]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FROverrideIncrementalID, axes[WHB04BSwitchControl.F], 5, 200));
            return profile;
        }

        private void UseWhb04B()
        {
            rig.Use(rig.Whb04B.Instance, Whb04BProfile());
        }

        [Fact]
        public void Whb04BWheelJogsTheSelectedAxisAtTheStepOfTheFeedKnob()
        {
            UseWhb04B();
            rig.Whb04B.SendWhb04B(0, 0, B_KnobLow, B_AxisX, 0);
            rig.Whb04B.SendWhb04B(0, 0, B_KnobLow, B_AxisX, 4);

            var jog = rig.NextAction();
            Assert.Equal(PMID.JogXAnalogID, jog.ControlID);
            Assert.Equal(4 / 20.0 * 0.1, jog.ControlValue, 6);

            rig.Whb04B.SendWhb04B(0, 0, B_KnobLow, B_AxisX, 0);
            var stop = rig.NextAction();
            Assert.Equal(PMID.JogXAnalogID, stop.ControlID);
            Assert.Equal(0, stop.ControlValue);
        }

        [Fact]
        public void Whb04BWheelOnTheFeedPositionStepsTheOverrideByWholeCounts()
        {
            UseWhb04B();
            rig.Whb04B.SendWhb04B(0, 0, B_KnobFeed, B_AxisX, 0);
            rig.Whb04B.SendWhb04B(0, 0, B_KnobFeed, B_AxisX, -3);

            var action = rig.NextAction();
            Assert.Equal(PMID.FROverrideIncrementalID, action.ControlID);
            Assert.Equal(-3, action.ControlValue, 6);
        }

        [Fact]
        public void Whb04BKeysAloneAndWithFnRunTheirOwnFunctions()
        {
            UseWhb04B();
            rig.Whb04B.SendWhb04B(B_Start, 0, B_KnobLow, B_AxisOff, 0);
            var start = rig.NextAction();
            Assert.Equal(PMID.BtnMachineStartID, start.ControlID);
            Assert.Equal(1, start.ControlValue);

            rig.Whb04B.SendWhb04B(B_Stop, 0, B_KnobLow, B_AxisOff, 0);
            Assert.Equal(PMID.BtnMachineStopID, rig.NextAction().ControlID);

            rig.Whb04B.SendWhb04B(B_Fn, B_Stop, B_KnobLow, B_AxisOff, 0);
            Assert.Equal(PMID.BtnGcodeRewindId, rig.NextAction().ControlID);
        }

        [Fact]
        public void PressAndReleaseKeysAloneSendTheirReleaseWhenLetGo()
        {
            UseWhb04B();
            // HandleControlsAvailable records these from the host's list of actions (it reads the WPF dictionary first)
            var pressAndRelease = (HashSet<CompositeID>)typeof(PendantCore)
                .GetField("pressAndReleaseActions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rig.Core);
            pressAndRelease.Add(PMID.BtnMachineStartID);
            try
            {
                rig.Whb04B.SendWhb04B(B_Stop, 0, B_KnobLow, B_AxisOff, 0);
                Assert.Equal(PMID.BtnMachineStopID, rig.NextAction().ControlID);
                rig.Whb04B.SendWhb04B(B_Start, 0, B_KnobLow, B_AxisOff, 0);
                Assert.Equal(PMID.BtnMachineStartID, rig.NextAction().ControlID);

                rig.Whb04B.SendWhb04B(0, 0, B_KnobLow, B_AxisOff, 0);
                var release = rig.NextAction();
                Assert.Equal(PMID.BtnMachineStartID, release.ControlID);
                Assert.Equal(0, release.ControlValue);
                Assert.Null(rig.NextAction(500));
            }
            finally
            {
                pressAndRelease.Clear();
            }
        }

        [Fact]
        public void Whb04BZeroAllSendsTheZeroOfEveryAxis()
        {
            UseWhb04B();
            rig.Whb04B.SendWhb04B(B_Zero, 0, B_KnobLow, B_AxisOff, 0);

            var sent = Enumerable.Range(0, 9).Select(i => rig.NextAction()?.ControlID).ToList();
            Assert.Equal(new[] { PMID.BtnZeroXID, PMID.BtnZeroYID, PMID.BtnZeroZID, PMID.BtnZeroAID, PMID.BtnZeroBID, PMID.BtnZeroCID,
                PMID.BtnZeroUID, PMID.BtnZeroVID, PMID.BtnZeroWID }, sent);
        }

        [Fact]
        public void ReportsOfAnotherLengthOrWithAnUnknownKeyAreIgnored()
        {
            UseWhb04B();
            rig.Whb04B.SendReport(0x04, 0, B_Start, 0, B_KnobLow, B_AxisOff, 0);
            rig.Whb04B.SendWhb04B(0x7F, 0, B_KnobLow, B_AxisOff, 0);
            rig.Whb04B.SendWhb04B(B_Stop, 0, B_KnobLow, B_AxisOff, 0);

            Assert.Equal(PMID.BtnMachineStopID, rig.NextAction().ControlID);
        }

        [Fact]
        public void Whb04LZeroAndHalfActOnTheAxisOfTheSwitch()
        {
            var buttons = PluginConstants.WHBPendantButtonMappings;
            var axes = PluginConstants.WHBPendantAxisMappings;
            var profile = new Whb04LPendantProfile(0, ModuleType.Milling, PendantInputType.WHB04LPendant);
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroCurrentAxisID, buttons[WHBPendantControl.ZeroCurrentStep]));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHalfCurrentAxis, buttons[WHBPendantControl.StepHalf]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogXAnalogID, axes[WHBPendantControl.X]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogYAnalogID, axes[WHBPendantControl.Y]));
            rig.Use(rig.Whb04L.Instance, profile);

            rig.Whb04L.SendWhb04L(0x07, 0, 0x12, 0);
            Assert.Equal(PMID.BtnZeroYID, rig.NextAction().ControlID);
            rig.Whb04L.SendWhb04L(0, 0, 0x12, 0);
            rig.Whb04L.SendWhb04L(0x06, 0, 0x12, 0);
            Assert.Equal(PMID.BtnHalfYId, rig.NextAction().ControlID);
        }

        [Fact]
        public void Whb04LWheelOnTheAxisASpindleAndFeedPositionsActOnTheirFunctions()
        {
            var axes = PluginConstants.WHBPendantAxisMappings;
            var profile = new Whb04LPendantProfile(0, ModuleType.Milling, PendantInputType.WHB04LPendant) { EncoderFullSpeedValue = 20 };
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogAAnalogID, axes[WHBPendantControl.A]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.SPOverrideIncrementalID, axes[WHBPendantControl.Spindle], 5, 200));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FROverrideIncrementalID, axes[WHBPendantControl.Feedrate], 5, 200));
            rig.Use(rig.Whb04L.Instance, profile);
            // the core keeps a WHB04B test's feed knob function (Switch1) across profiles, and the wheel would turn that one
            typeof(PendantCore).GetField("currentFunctionForSecondSwitch", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rig.Core, null);

            rig.Whb04L.SendWhb04L(0, 0, 0x18, 0);
            rig.Whb04L.SendWhb04L(0, 0, 0x18, 4);
            var jog = rig.NextAction();
            Assert.Equal(PMID.JogAAnalogID, jog.ControlID);
            Assert.Equal(4 / 20.0, jog.ControlValue, 6);
            rig.Whb04L.SendWhb04L(0, 0, 0x18, 0);
            rig.Drain();

            rig.Whb04L.SendWhb04L(0, 0, 0x14, 0);
            rig.Whb04L.SendWhb04L(0, 0, 0x14, 2);
            var spindle = rig.NextAction();
            Assert.Equal(PMID.SPOverrideIncrementalID, spindle.ControlID);
            Assert.Equal(2, spindle.ControlValue, 6);
            rig.Whb04L.SendWhb04L(0, 0, 0x14, 0);
            rig.Drain();

            rig.Whb04L.SendWhb04L(0, 0, 0x15, 0);
            rig.Whb04L.SendWhb04L(0, 0, 0x15, -3);
            var feed = rig.NextAction();
            Assert.Equal(PMID.FROverrideIncrementalID, feed.ControlID);
            Assert.Equal(-3, feed.ControlValue, 6);
        }

        [Fact]
        public void GamepadButtonsCombineWithTriggerModifiersAndSticksSlowDown()
        {
            var profile = new XInputProfile(0, ModuleType.Milling, PendantInputType.XInput);
            profile.DevicesSupported.Add(new DeviceID(XInputPad.MicrosoftVendorID, XInputPad.Xbox360ProductID));
            profile.Modifiers.Add(new ModifierMapping(ModifierButtons.LB, PendantControl.Button14));
            profile.Modifiers.Add(new ModifierMapping(ModifierButtons.RB, PendantControl.Button15));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, PluginConstants.XInputButtonMappings[BrilaDex.Plugins.Pendant.XInputModule.GamepadButtonFlags.A]));
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.XInputButtonMappings[BrilaDex.Plugins.Pendant.XInputModule.GamepadButtonFlags.A], ModifierButtons.LB));
            profile.AxisShortcuts.Add(new AxisShortcutRates(PMID.JogXAnalogID, PendantControl.Axis0));
            rig.Use("XInput#0", profile);

            const ushort a = 0x1000;
            rig.Pad.Set(a, 0, 0, 0, 0, 0, 0);
            Assert.Equal(PMID.BtnMachineStopID, rig.NextAction().ControlID);
            rig.Pad.Set(0, 0, 0, 0, 0, 0, 0);
            rig.Pad.Set(a, 255, 0, 0, 0, 0, 0);
            Assert.Equal(PMID.BtnMachineStartID, rig.NextAction().ControlID);
            rig.Pad.Set(0, 0, 0, 0, 0, 0, 0);
            rig.Drain();

            rig.Pad.Set(0, 0, 0, short.MaxValue, 0, 0, 0);
            var full = rig.NextAction();
            Assert.Equal(PMID.JogXAnalogID, full.ControlID);
            Assert.Equal(1.0, full.ControlValue, 6);
            rig.Pad.Set(0, 0, 255, short.MaxValue, 0, 0, 0);
            Assert.Equal(1.0 / 3.0, rig.NextAction().ControlValue, 2);
        }

        [Fact]
        public void ObneVikFoundOnTheLanSendsItsKeysAndPotentiometer()
        {
            var profile = new ObneVikProfile(0, ModuleType.Milling, PendantInputType.ObneVik);
            profile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F3]));
            profile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FRCurPercentID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO], 0, 200));
            rig.Use("127.0.0.1", profile);

            rig.ObneVik.Potentiometer = 50;
            var fro = rig.NextAction();
            Assert.Equal(PMID.FRCurPercentID, fro.ControlID);
            Assert.Equal(100, fro.ControlValue, 6);

            rig.ObneVik.Keys = 1 << (int)ObneVikButton.F3;
            Assert.Equal(PMID.BtnMachineStartID, rig.NextAction().ControlID);
            rig.ObneVik.Keys = 0;
        }

        [Fact]
        public void Whb04BDisplayShowsTheHostValuesSentToThePlugin()
        {
            UseWhb04B();
            rig.Whb04B.SendWhb04B(0, 0, B_KnobFeed, B_AxisX, 0);
            int before = rig.Whb04B.FeatureReports.Count;
            rig.Core.HandleHostInfoUpdates(new HostInfoContext(HostInfoType.ControlChange, new ControlStatePackage(new[]
            {
                new ControlState(PMID.BtnMachineEnableID, 1), new ControlState(PMID.FRCurPercentID, 85),
                new ControlState(PMID.AxisXCoordID, 12.345), new ControlState(PMID.FRCurMinuteID, 1500), new ControlState(PMID.SpCurMinuteID, 12000)
            }, new StringControlState[0])));

            var frame = LastWhb04BFrame(before);
            Assert.Equal(new byte[] { 0x06, 0xFE, 0xFD, (byte)System.DateTime.Now.Day }, frame[0].Take(4).ToArray());
            var text = Encoding.ASCII.GetString(frame[0].Skip(4).Concat(frame.Skip(1).Take(5).SelectMany(r => r.Skip(1))).Concat(frame[6].Skip(1).Take(4)).ToArray());
            Assert.Equal("FRO     85%", text.Substring(0, 11));
            Assert.EndsWith("w: 12.345", text.Substring(11, 16).TrimEnd());
            Assert.Equal("F: 1500 S:12000", text.Substring(27).TrimEnd());
        }

        /// <summary>
        /// The newest complete display frame (7 feature reports) sent after the given count, once the host's values show in it.
        /// </summary>
        private List<byte[]> LastWhb04BFrame(int before)
        {
            List<byte[]> frame = null;
            for (int i = 0; i < 20; i++)
            {
                var reports = rig.Whb04B.WaitFeatureReports(before, 7);
                if (reports.Count == 7)
                {
                    frame = reports;
                    if (frame[0][4] == (byte)'F')
                        return frame;
                    before += 7;
                }
            }
            return frame;
        }

        [Fact]
        public void Whb04LDisplayGetsTheCoordinatesOverridesAndUnitsAsBinary()
        {
            var profile = new Whb04LPendantProfile(0, ModuleType.Milling, PendantInputType.WHB04LPendant);
            rig.Use(rig.Whb04L.Instance, profile);
            int before = rig.Whb04L.FeatureReports.Count;
            rig.Core.HandleHostInfoUpdates(new HostInfoContext(HostInfoType.ControlChange, new ControlStatePackage(new[]
            {
                new ControlState(PMID.AxisXCoordID, -1.5), new ControlState(PMID.FRCurPercentID, 120), new ControlState(PMID.BtnJogModeIncID, 1),
                new ControlState(PMID.JogStepID, 0.01), new ControlState(PMID.LEDCurrentServerUnitsID, 1)
            }, new StringControlState[0])));

            List<byte> frame = null;
            for (int i = 0; i < 20 && (frame == null || frame[3] != 1); i++, before += 6)
                frame = rig.Whb04L.WaitFeatureReports(before, 6).SelectMany(r => r.Skip(1)).ToList();
            Assert.Equal(new byte[] { 0xFE, 0xFD, (byte)System.DateTime.Now.Day, 1, 0, 0x88, 0x93 }, frame.Take(7).ToArray());
            Assert.Equal(new byte[] { 120, 0 }, frame.Skip(27).Take(2).ToArray());
            Assert.Equal(0x03, frame[35]);
            Assert.Equal(0x80, frame[36]);
        }
    }
}
