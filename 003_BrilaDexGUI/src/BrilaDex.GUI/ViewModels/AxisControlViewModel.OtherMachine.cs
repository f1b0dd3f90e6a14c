/*
 * Builds two lookup tables for the axis control view model and defines four handlers that start
 * motion on outputs O1 to O4. Each handler checks an interlock and machine availability through
 * _lib, writes 1 to its output through _lib, and then raises ControlActionEvent with the same ID
 * and value. Subscribers therefore receive only changes that _lib has already been asked to apply,
 * and a blocked request produces neither a write nor an event. The tables live in _opposite, a
 * static field shared by every instance, and _okToolTip, which each instance fills for itself.
 * Both must be filled before any code reads them.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher,
        IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Fills the static _opposite map from scratch, so every call replaces the map that all
        /// instances share rather than adding to it. The map runs one way only, from nine IDs that
        /// begin with r to the l ID with the same second letter. A lookup keyed by an l ID, a g ID
        /// or any other ID finds no entry, so callers must use TryGetValue or keep their keys to
        /// the r set. To add a pair, add one line to the initializer. A key that already appears in
        /// the initializer makes Dictionary.Add throw ArgumentException when this method runs, and
        /// no map is assigned.
        /// </summary>
        private static void InitializeOpposite()
        {
            // The initializer calls Add once per pair in the order written, so the finished map
            // holds exactly nine entries. For example, _opposite[CompositeID.rd] gives
            // CompositeID.ld, while _opposite[CompositeID.ld] throws KeyNotFoundException.
            _opposite = new Dictionary<CompositeID, CompositeID>
            {
                {CompositeID.rt, CompositeID.lt},
                {CompositeID.rn, CompositeID.ln},
                {CompositeID.rl, CompositeID.ll},
                {CompositeID.ru, CompositeID.lu},
                {CompositeID.rr, CompositeID.lr},
                {CompositeID.rw, CompositeID.lw},
                {CompositeID.rd, CompositeID.ld},
                {CompositeID.re, CompositeID.le},
                {CompositeID.rs, CompositeID.ls}
            };
        }

        /// <summary>
        /// Fills _okToolTip with the text shown for each CompositeID. Every value is an array of
        /// localized strings taken from Language.AxisControlViewModelStrings when this method runs.
        /// The strings are read once here, so text from a different culture applies only after the
        /// method runs again. The method replaces the whole map and does not merge it, so any ID
        /// left out of the initializer has no tooltip entry. Readers must check for the key with
        /// ContainsKey or TryGetValue.
        /// </summary>
        private void InitializeOkToolTip()
        {
            // Array lengths depend on the key, so code that reads an entry can rely only on index
            // 0. The l, r and g IDs hold two strings, a name followed by EndDegrees, End, Degrees
            // or Mold. O1 to O6 and O11 to O61 hold four strings with empty strings at indexes 1
            // and 3, and their third string is an Off text for O1 to O6 and an On text for O11 to
            // O61. MP01 to MP40 and Pos hold two strings. I1 to I53 and TQ hold one, and from I27
            // onward that string comes from a descriptive resource rather than one named after the
            // ID. I55 and I56 hold four strings: a name, Temperature, Normal and TooHigh. A
            // repeated key makes Add throw ArgumentException during initialization.
            _okToolTip = new Dictionary<CompositeID, string[]>
            {
                { CompositeID.lt, new[] { Language.AxisControlViewModelStrings.LT, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.ln, new[] { Language.AxisControlViewModelStrings.LN, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.ll, new[] { Language.AxisControlViewModelStrings.LL, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.lu, new[] { Language.AxisControlViewModelStrings.LU, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.lr, new[] { Language.AxisControlViewModelStrings.LR, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.lw, new[] { Language.AxisControlViewModelStrings.LW, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.ld, new[] { Language.AxisControlViewModelStrings.LD, Language.AxisControlViewModelStrings.End } },
                { CompositeID.le, new[] { Language.AxisControlViewModelStrings.LE, Language.AxisControlViewModelStrings.End } },
                { CompositeID.ls, new[] { Language.AxisControlViewModelStrings.LS, Language.AxisControlViewModelStrings.Mold } },
                { CompositeID.rt, new[] { Language.AxisControlViewModelStrings.RT, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.rn, new[] { Language.AxisControlViewModelStrings.RN, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.rl, new[] { Language.AxisControlViewModelStrings.RL, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.ru, new[] { Language.AxisControlViewModelStrings.RU, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.rr, new[] { Language.AxisControlViewModelStrings.RR, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.rw, new[] { Language.AxisControlViewModelStrings.RW, Language.AxisControlViewModelStrings.EndDegrees } },
                { CompositeID.rd, new[] { Language.AxisControlViewModelStrings.RD, Language.AxisControlViewModelStrings.End } },
                { CompositeID.re, new[] { Language.AxisControlViewModelStrings.RE, Language.AxisControlViewModelStrings.End } },
                { CompositeID.rs, new[] { Language.AxisControlViewModelStrings.RS, Language.AxisControlViewModelStrings.Mold } },
                { CompositeID.gt, new[] { Language.AxisControlViewModelStrings.GT, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gn, new[] { Language.AxisControlViewModelStrings.GN, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gl, new[] { Language.AxisControlViewModelStrings.GL, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gu, new[] { Language.AxisControlViewModelStrings.GU, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gr, new[] { Language.AxisControlViewModelStrings.GR, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gw, new[] { Language.AxisControlViewModelStrings.GW, Language.AxisControlViewModelStrings.Degrees } },
                { CompositeID.gd, new[] { Language.AxisControlViewModelStrings.GD, Language.AxisControlViewModelStrings.End } },
                { CompositeID.ge, new[] { Language.AxisControlViewModelStrings.GE, Language.AxisControlViewModelStrings.End } },
                { CompositeID.gs, new[] { Language.AxisControlViewModelStrings.GS, Language.AxisControlViewModelStrings.Mold } },
                { CompositeID.O1, new[] { Language.AxisControlViewModelStrings.O1, string.Empty, Language.AxisControlViewModelStrings.O1Off, string.Empty } },
                { CompositeID.O2, new[] { Language.AxisControlViewModelStrings.O2, string.Empty, Language.AxisControlViewModelStrings.O2Off, string.Empty } },
                { CompositeID.O3, new[] { Language.AxisControlViewModelStrings.O3, string.Empty, Language.AxisControlViewModelStrings.O3Off, string.Empty } },
                { CompositeID.O4, new[] { Language.AxisControlViewModelStrings.O4, string.Empty, Language.AxisControlViewModelStrings.O4Off, string.Empty } },
                { CompositeID.O5, new[] { Language.AxisControlViewModelStrings.O5, string.Empty, Language.AxisControlViewModelStrings.O5Off, string.Empty } },
                { CompositeID.O6, new[] { Language.AxisControlViewModelStrings.O6, string.Empty, Language.AxisControlViewModelStrings.O6Off, string.Empty } },
                { CompositeID.MP01, new[] { Language.AxisControlViewModelStrings.MP01, Language.AxisControlViewModelStrings.MachineAvalable } },
                { CompositeID.MP02, new[] { Language.AxisControlViewModelStrings.MP02, Language.AxisControlViewModelStrings.MachineInMotion } },
                { CompositeID.MP03, new[] { Language.AxisControlViewModelStrings.MP03, Language.AxisControlViewModelStrings.MachineInGrade } },
                { CompositeID.MP04, new[] { Language.AxisControlViewModelStrings.MP04, Language.AxisControlViewModelStrings.ContinuousRun } },
                { CompositeID.MP05, new[] { Language.AxisControlViewModelStrings.MP05, Language.AxisControlViewModelStrings.SemiAutomatic } },
                { CompositeID.MP06, new[] { Language.AxisControlViewModelStrings.MP06, Language.AxisControlViewModelStrings.CycleStart } },
                { CompositeID.MP07, new[] { Language.AxisControlViewModelStrings.MP07, Language.AxisControlViewModelStrings.MachineInCycle } },
                { CompositeID.MP08, new[] { Language.AxisControlViewModelStrings.MP08, Language.AxisControlViewModelStrings.MachineInHome } },
                { CompositeID.MP09, new[] { Language.AxisControlViewModelStrings.MP09, Language.AxisControlViewModelStrings.UphillWait } },
                { CompositeID.MP10, new[] { Language.AxisControlViewModelStrings.MP10, Language.AxisControlViewModelStrings.DownhillWait } },
                { CompositeID.MP11, new[] { Language.AxisControlViewModelStrings.MP11, Language.AxisControlViewModelStrings.Mold1Forward } },
                { CompositeID.MP12, new[] { Language.AxisControlViewModelStrings.MP12, Language.AxisControlViewModelStrings.Mold1Closed } },
                { CompositeID.MP13, new[] { Language.AxisControlViewModelStrings.MP13, Language.AxisControlViewModelStrings.Mold1Opened } },
                { CompositeID.MP14, new[] { Language.AxisControlViewModelStrings.MP14, Language.AxisControlViewModelStrings.Mold2Forward } },
                { CompositeID.MP15, new[] { Language.AxisControlViewModelStrings.MP15, Language.AxisControlViewModelStrings.Mold2Closed } },
                { CompositeID.MP16, new[] { Language.AxisControlViewModelStrings.MP16, Language.AxisControlViewModelStrings.Mold2Opened } },
                { CompositeID.MP17, new[] { Language.AxisControlViewModelStrings.MP17, Language.AxisControlViewModelStrings.MoldingAvailable } },
                { CompositeID.MP18, new[] { Language.AxisControlViewModelStrings.MP18, Language.AxisControlViewModelStrings.DownhillFunnelFwd } },
                { CompositeID.MP19, new[] { Language.AxisControlViewModelStrings.MP19, Language.AxisControlViewModelStrings.DownhillFunnelBack } },
                { CompositeID.MP20, new[] { Language.AxisControlViewModelStrings.MP20, Language.AxisControlViewModelStrings.UphillBackStop } },
                { CompositeID.MP21, new[] { Language.AxisControlViewModelStrings.MP21, Language.AxisControlViewModelStrings.ChangingGrade } },
                { CompositeID.MP22, new[] { Language.AxisControlViewModelStrings.MP22, Language.AxisControlViewModelStrings.ConveyorRunning } },
                { CompositeID.MP23, new[] { Language.AxisControlViewModelStrings.MP23, Language.AxisControlViewModelStrings.BatchComplete } },
                { CompositeID.MP24, new[] { Language.AxisControlViewModelStrings.MP24, Language.AxisControlViewModelStrings.IRLocked } },
                { CompositeID.MP25, new[] { Language.AxisControlViewModelStrings.MP25, Language.AxisControlViewModelStrings.UphillCounterOut } },
                { CompositeID.MP26, new[] { Language.AxisControlViewModelStrings.MP26, Language.AxisControlViewModelStrings.DownhillCounterOut } },
                { CompositeID.MP27, new[] { Language.AxisControlViewModelStrings.MP27, Language.AxisControlViewModelStrings.DownhillPickupsDone } },
                { CompositeID.MP28, new[] { Language.AxisControlViewModelStrings.MP28, Language.AxisControlViewModelStrings.UphillPickupsDone } },
                { CompositeID.MP29, new[] { Language.AxisControlViewModelStrings.MP29, Language.AxisControlViewModelStrings.UphillWaitDelay } },
                { CompositeID.MP30, new[] { Language.AxisControlViewModelStrings.MP30, Language.AxisControlViewModelStrings.DownhillWaitDelay } },
                { CompositeID.MP31, new[] { Language.AxisControlViewModelStrings.MP31, Language.AxisControlViewModelStrings.UphillOkToLoadMoldIn } },
                { CompositeID.MP32, new[] { Language.AxisControlViewModelStrings.MP32, Language.AxisControlViewModelStrings.UphillOkToLoadMoldOut } },
                { CompositeID.MP33, new[] { Language.AxisControlViewModelStrings.MP33, Language.AxisControlViewModelStrings.DownhillOkToLoadMoldIn } },
                { CompositeID.MP34, new[] { Language.AxisControlViewModelStrings.MP34, Language.AxisControlViewModelStrings.DownhillOkToLoadMoldOut } },
                { CompositeID.MP35, new[] { Language.AxisControlViewModelStrings.MP35, Language.AxisControlViewModelStrings.MachineAutoCycling } },
                { CompositeID.MP36, new[] { Language.AxisControlViewModelStrings.MP36, Language.AxisControlViewModelStrings.ReadyForOperator } },
                { CompositeID.MP37, new[] { Language.AxisControlViewModelStrings.MP37, Language.AxisControlViewModelStrings.UphillSprayRobotVertical } },
                { CompositeID.MP38, new[] { Language.AxisControlViewModelStrings.MP38, Language.AxisControlViewModelStrings.UphillSprayRobotHorz } },
                { CompositeID.MP39, new[] { Language.AxisControlViewModelStrings.MP39, Language.AxisControlViewModelStrings.DownhillSprayRobotVertical } },
                { CompositeID.MP40, new[] { Language.AxisControlViewModelStrings.MP40, Language.AxisControlViewModelStrings.DownhillSprayRobotHorz } },
                { CompositeID.O11, new[] { Language.AxisControlViewModelStrings.O11, string.Empty, Language.AxisControlViewModelStrings.O11On, string.Empty } },
                { CompositeID.O21, new[] { Language.AxisControlViewModelStrings.O21, string.Empty, Language.AxisControlViewModelStrings.O21On, string.Empty } },
                { CompositeID.O31, new[] { Language.AxisControlViewModelStrings.O31, string.Empty, Language.AxisControlViewModelStrings.O31On, string.Empty } },
                { CompositeID.O41, new[] { Language.AxisControlViewModelStrings.O41, string.Empty, Language.AxisControlViewModelStrings.O41On, string.Empty } },
                { CompositeID.O51, new[] { Language.AxisControlViewModelStrings.O51, string.Empty, Language.AxisControlViewModelStrings.O51On, string.Empty } },
                { CompositeID.O61, new[] { Language.AxisControlViewModelStrings.O61, string.Empty, Language.AxisControlViewModelStrings.O61On, string.Empty } },
                { CompositeID.I1, new[] { Language.AxisControlViewModelStrings.I1 } },
                { CompositeID.I2, new[] { Language.AxisControlViewModelStrings.I2 } },
                { CompositeID.I3, new[] { Language.AxisControlViewModelStrings.I3 } },
                { CompositeID.I4, new[] { Language.AxisControlViewModelStrings.I4 } },
                { CompositeID.I5, new[] { Language.AxisControlViewModelStrings.I5 } },
                { CompositeID.I6, new[] { Language.AxisControlViewModelStrings.I6 } },
                { CompositeID.I7, new[] { Language.AxisControlViewModelStrings.I7 } },
                { CompositeID.I8, new[] { Language.AxisControlViewModelStrings.I8 } },
                { CompositeID.I9, new[] { Language.AxisControlViewModelStrings.I9 } },
                { CompositeID.I10, new[] { Language.AxisControlViewModelStrings.I10 } },
                { CompositeID.I11, new[] { Language.AxisControlViewModelStrings.I11 } },
                { CompositeID.I12, new[] { Language.AxisControlViewModelStrings.I12 } },
                { CompositeID.I13, new[] { Language.AxisControlViewModelStrings.I13 } },
                { CompositeID.I14, new[] { Language.AxisControlViewModelStrings.I14 } },
                { CompositeID.I15, new[] { Language.AxisControlViewModelStrings.I15 } },
                { CompositeID.I16, new[] { Language.AxisControlViewModelStrings.I16 } },
                { CompositeID.I17, new[] { Language.AxisControlViewModelStrings.I17 } },
                { CompositeID.I18, new[] { Language.AxisControlViewModelStrings.I18 } },
                { CompositeID.I19, new[] { Language.AxisControlViewModelStrings.I19 } },
                { CompositeID.I20, new[] { Language.AxisControlViewModelStrings.I20 } },
                { CompositeID.I21, new[] { Language.AxisControlViewModelStrings.I21 } },
                { CompositeID.I22, new[] { Language.AxisControlViewModelStrings.I22 } },
                { CompositeID.I23, new[] { Language.AxisControlViewModelStrings.I23 } },
                { CompositeID.I24, new[] { Language.AxisControlViewModelStrings.I24 } },
                { CompositeID.I25, new[] { Language.AxisControlViewModelStrings.I25 } },
                { CompositeID.I26, new[] { Language.AxisControlViewModelStrings.I26 } },
                { CompositeID.I27, new[] { Language.AxisControlViewModelStrings.ClearAlarm } },
                { CompositeID.I28, new[] { Language.AxisControlViewModelStrings.AutoMold } },
                { CompositeID.I29, new[] { Language.AxisControlViewModelStrings.X1Offset } },
                { CompositeID.I30, new[] { Language.AxisControlViewModelStrings.X1PulsePerDegree } },
                { CompositeID.I31, new[] { Language.AxisControlViewModelStrings.X1MaxRpmMan } },
                { CompositeID.I32, new[] { Language.AxisControlViewModelStrings.X1Shifting } },
                { CompositeID.I33, new[] { Language.AxisControlViewModelStrings.X2Offset } },
                { CompositeID.I34, new[] { Language.AxisControlViewModelStrings.X2PulsePerDegree } },
                { CompositeID.I35, new[] { Language.AxisControlViewModelStrings.X2MaxRpmMan } },
                { CompositeID.I36, new[] { Language.AxisControlViewModelStrings.X2Shifting } },
                { CompositeID.I37, new[] { Language.AxisControlViewModelStrings.X3Offset } },
                { CompositeID.I38, new[] { Language.AxisControlViewModelStrings.X3PulsePerDegree } },
                { CompositeID.I39, new[] { Language.AxisControlViewModelStrings.X3MaxRpmMan } },
                { CompositeID.I40, new[] { Language.AxisControlViewModelStrings.X3Shifting } },
                { CompositeID.I41, new[] { Language.AxisControlViewModelStrings.DPulsePerInch } },
                { CompositeID.I42, new[] { Language.AxisControlViewModelStrings.DMaxIpsMan } },
                { CompositeID.I43, new[] { Language.AxisControlViewModelStrings.DMove } },
                { CompositeID.I44, new[] { Language.AxisControlViewModelStrings.DShiftInterlock } },
                { CompositeID.I45, new[] { Language.AxisControlViewModelStrings.EPulsePerInch } },
                { CompositeID.I46, new[] { Language.AxisControlViewModelStrings.EMaxIpsMan } },
                { CompositeID.I47, new[] { Language.AxisControlViewModelStrings.EMove } },
                { CompositeID.I48, new[] { Language.AxisControlViewModelStrings.EShiftInterlock } },
                { CompositeID.I49, new[] { Language.AxisControlViewModelStrings.SPulsePerDegree } },
                { CompositeID.I50, new[] { Language.AxisControlViewModelStrings.SMaxDegPerSecond } },
                { CompositeID.I51, new[] { Language.AxisControlViewModelStrings.SMaxDegreesMan } },
                { CompositeID.I52, new[] { Language.AxisControlViewModelStrings.SShiftInterlock } },
                { CompositeID.I53, new[] { Language.AxisControlViewModelStrings.SMoveDirection } },
                { CompositeID.TQ, new[] { Language.AxisControlViewModelStrings.Torque } },
                { CompositeID.Pos, new[] { Language.AxisControlViewModelStrings.Position, Language.AxisControlViewModelStrings.PositionOffset } },
                { CompositeID.I55, new[] { Language.AxisControlViewModelStrings.GTH, Language.AxisControlViewModelStrings.Temperature, Language.AxisControlViewModelStrings.Normal, Language.AxisControlViewModelStrings.TooHigh } },
                { CompositeID.I56, new[] { Language.AxisControlViewModelStrings.UTH, Language.AxisControlViewModelStrings.Temperature, Language.AxisControlViewModelStrings.Normal, Language.AxisControlViewModelStrings.TooHigh } },
            };
        }

        // ***POSITIVE ROTATION COMMANDS***
        private void positiveRotationCommands()
        {

            // Interlock. O1 is set only while O2 is not enabled and _lib reports the machine as
            // available, so the two rotation outputs are never requested together from this
            // handler. For example, if O2 is already on, this call returns without writing or
            // raising anything. The method itself never resets O1, and leaves that to other code.
            if (!_lib.IsEnabled(CompositeID.O2) && _lib.IsMachineAvailable())
            {
                // Writes first, so the state behind _lib already holds the request by the time the
                // event below goes out.
                _lib.SetValue(CompositeID.O1, 1); //set the rotation gate
                // Tells subscribers the same ID and value that were just written. The event is
                // raised only inside the guard, so a blocked request produces no notification at
                // all.
                ControlActionEvent.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.O1, 1)));
            }
        }

        // ***NEGATIVE ROTATION COMMAND***
        private void negativeRotationCommands()
        {
            // The mirror of the positive rotation guard. O2 is refused while O1 is enabled or
            // while the machine is not available. Because each rotation handler checks the other's
            // output, a second request in the opposite direction is ignored until something else
            // clears the first output.
            if (!_lib.IsEnabled(CompositeID.O1) && _lib.IsMachineAvailable())
            {
                // Uses the same write-then-notify order as the positive rotation handler, so that
                // subscribers and _lib agree on O2 being 1.
                _lib.SetValue(CompositeID.O2, 1);
                // Raised only after the guard passes and the write is made, which keeps
                // ControlActionEvent a record of requests that were actually applied.
                ControlActionEvent.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.O2, 1)));
            }
        }
        // ***POSITIVE MOVEMENT COMMAND***
        private void positiveMovementCommand()
        {
            // Movement outputs form their own interlocked pair, separate from rotation. O3 is
            // blocked only by O4 and by machine availability, so a movement can be requested while
            // a rotation output is already on.
            if (!_lib.IsEnabled(CompositeID.O4) && _lib.IsMachineAvailable())
            {
                // Sets O3 to 1 through _lib, in the same way the rotation handlers set O1 and O2.
                _lib.SetValue(CompositeID.O3, 1);
                // Notifies subscribers of the O3 change right after the write, and only when the
                // guard has allowed it.
                ControlActionEvent.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.O3, 1)));
            }
        }

        // ***NEGATIVE MOVEMENT COMMAND***
        private void negativeMovementCommand()
        {
            // O4 is refused while O3 is enabled or while the machine is unavailable. For example,
            // after positiveMovementCommand has set O3 and nothing has cleared it, this call does
            // nothing.
            if (!_lib.IsEnabled(CompositeID.O3) && _lib.IsMachineAvailable())
            {
                // Writes 1 to O4. This handler, like the other three, only sets its output to 1
                // and leaves clearing it to other code.
                _lib.SetValue(CompositeID.O4, 1);
                // The final notification mirrors the other three handlers: the ID just written and
                // the value 1, raised with this view model as the sender.
                ControlActionEvent.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.O4, 1)));
            }
        }
    }
}
