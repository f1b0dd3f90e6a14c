/*
 * Sends a G-code file to the server in the background, and merges a received pin-state snapshot
 * into the shared IOPinStates.PinState lists on the dispatcher thread. For pin states, each list
 * whose size matches is updated item by item in place. A list whose size differs is marked in the
 * pinStateUpdated field, replaced wholesale with the received items, and reported through
 * PropertyStateChangedUpdater, after which the flags are reset.
 */
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using System;
using System.Threading.Tasks;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        #region ### SEND / EXECUTE GCODE ON SERVER ###

        public void ExecuteFileOnServer(System.Windows.Threading.Dispatcher dispacher, GCodeFile file)
        {
            // The transfer runs on a pool thread, so the method returns at once; any fault is only
            // looked at in the continuation.
            Task.Run(() => FileTransferService.SendBigGCodeToServer(SrvIP, FileGCodeOutPort, file))
                .ContinueWith(t =>
                {
                    if (t.Exception != null)
                    {
                        // Exceptions judged critical are rethrown from the continuation, while all
                        // others are logged at Error level with an empty message.
                        if (PMExceptionHandler.IsCritical(t.Exception))
                        {
                            throw t.Exception;
                        }

                        PMExceptionHandler.Log(t.Exception, PMExceptionHandler.Level.Error, "");
                    }
                });
        }

        #endregion

        #region ### PIN STATES ###

        private void RefreshPinsStates(PinStates states)
        {
            // Invoke runs the delegate synchronously on the application's dispatcher thread, so
            // the shared lists are changed there and the caller waits until the merge is done.
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                // PRÜFEN OB DIE EINGANGS-LISTE GLEICH GROß IST
                if (states.InputPins.Count == IOPinStates.PinState.InputPins.Count)
                {
                    // Each received pin is searched for among the local pins by Pin, and the break
                    // stops at the first match. A received pin with no local match is silently
                    // skipped.
                    foreach (InputSignalState sstate in states.InputPins)
                    {
                        foreach (InputSignalState istate in IOPinStates.PinState.InputPins)
                        {
                            if (istate.Pin.Equals(sstate.Pin))
                            {
                                istate.IsActive = sstate.IsActive;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // On a size mismatch nothing is copied here, because the whole input list is
                    // rebuilt further down.
                    pinStateUpdated |= PinStateUpdated.InputPins;
                }

                // PRÜFEN OB DIE AUSGANGS-LISTE GLEICH GROß IST
                if (states.OutputPins.Count == IOPinStates.PinState.OutputPins.Count)
                {
                    foreach (OutputSignalState sstate in states.OutputPins)
                    {
                        foreach (OutputSignalState istate in IOPinStates.PinState.OutputPins)
                        {
                            if (istate.Pin.Equals(sstate.Pin))
                            {
                                istate.IsActive = sstate.IsActive;

                                break;
                            }
                        }
                    }
                }
                else
                {
                    pinStateUpdated |= PinStateUpdated.OutputPins;
                }

                // PRÜFEN OB DIE MOTOR LISTE GLEICH GROß IST
                if (states.MotorPins.Count == IOPinStates.PinState.MotorPins.Count)
                {
                    foreach (MotorState ms in states.MotorPins)
                    {
                        foreach (MotorState m in IOPinStates.PinState.MotorPins)
                        {
                            if (m.MotorID.Equals(ms.MotorID))
                            {
                                m.HomeIsActive = ms.HomeIsActive;

                                m.LimitLowIsActive = ms.LimitLowIsActive;

                                m.LimitHighIsActive = ms.LimitHighIsActive;

                                // A changed axis mapping flags the motor list for a rebuild. Home
                                // and limit values were already copied, but the step, direction
                                // and enable values are skipped because the list will be replaced.
                                // The break leaves only the inner loop, so later motors are still
                                // updated.
                                if (m.MappedAxisID != ms.MappedAxisID)
                                {
                                    pinStateUpdated |= PinStateUpdated.MotorPins;

                                    break;
                                }

                                m.MappedAxisID = ms.MappedAxisID;

                                m.StepIsActive = ms.StepIsActive;
                                m.DirIsActive = ms.DirIsActive;

                                m.EnableIsActive = ms.EnableIsActive;

                                break;
                            }
                        }
                    }
                }
                else
                {
                    pinStateUpdated |= PinStateUpdated.MotorPins;
                }

                // When no flag is set, the in-place updates stand and no notification is sent from
                // here.
                if (pinStateUpdated != PinStateUpdated.None)
                {
                    if (pinStateUpdated.HasFlag(PinStateUpdated.InputPins))
                    {
                        // The local list is cleared and refilled with the received objects
                        // themselves, so it afterwards holds the same instances as states.
                        IOPinStates.PinState.InputPins.Clear();
                        foreach (InputSignalState item in states.InputPins)
                        {
                            IOPinStates.PinState.InputPins.Add(item);
                        }
                    }

                    if (pinStateUpdated.HasFlag(PinStateUpdated.OutputPins))
                    {
                        IOPinStates.PinState.OutputPins.Clear();
                        foreach (OutputSignalState item in states.OutputPins)
                        {
                            IOPinStates.PinState.OutputPins.Add(item);
                        }
                    }

                    if (pinStateUpdated.HasFlag(PinStateUpdated.MotorPins))
                    {
                        IOPinStates.PinState.MotorPins.Clear();
                        foreach (MotorState item in states.MotorPins)
                        {
                            IOPinStates.PinState.MotorPins.Add(item);
                        }
                    }

                    // Passes the combined flags, for example InputPins | MotorPins when both of
                    // those lists were rebuilt.
                    PropertyStateChangedUpdater(pinStateUpdated);

                    // Resets the field so that flags from this call cannot force rebuilds on the
                    // next one.
                    pinStateUpdated = PinStateUpdated.None;
                }
            }));
        }

        #endregion
    }
}
