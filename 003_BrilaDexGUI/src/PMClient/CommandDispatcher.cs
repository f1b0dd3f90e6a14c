/*
 * Turns UI control actions and file or access-control requests into packets and publishes each
 * finished packet through the DataReady event; it does not send anything itself. Each send method
 * builds an action model, sets its header length to the size the matching generator will fill,
 * calls that generator and raises DataReady with the bytes. The control, value, text, subscribe
 * and rendering-path senders rethrow only exceptions that PMExceptionHandler deems critical and
 * log the rest. A failed packet is therefore dropped without notice to the caller; the two
 * access-control overloads have no such handler.
 */
using System;
using System.Text;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace PMClient
{
    internal partial class CommandDispatcher
    {
        #region Fields

        /// <summary>
        /// Resolved once in the constructor and used only by SendValue, for unit conversion and for
        /// the client's distance-unit setting.
        /// </summary>
        readonly PmControls _pmControls;

        #endregion

        #region Constructors

        /// <summary>
        /// RuntimeInitializer.Run is called before the container lookup, and the instance registers
        /// itself only after _pmControls is set.
        /// </summary>
        public CommandDispatcher()
        {
            RuntimeInitializer.Run();
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            RegisterInstance(this);
        }

        #endregion

        #region Own Notifications

        /// <summary>
        /// Raised once for each packet a send method builds; subscribers receive the raw bytes.
        /// </summary>
        public event EventHandler<EventArgs<byte[]>> DataReady;

        protected void FirePacketReady(byte[] packet)
        {
            // Copying the delegate to a local prevents a NullReferenceException if the last
            // subscriber is removed between the null check and the call.
            var handler = DataReady;
            if (handler != null)
            {
                handler(this, new EventArgs<byte[]>(packet));
            }
        }

        #endregion

        #region Output Messages Creators

        /// <summary>
        /// Sends a button action. A ControlValue within SharedConstants.DoubleValueDifference of
        /// 1.0 means push, and anything else means pull: 1.0 gives BtnActionPush and 0.0 gives
        /// BtnActionPull. The caller's modifiers are passed through unchanged.
        /// </summary>
        public void SendCommand(ControlAction c)
        {
            if (null == c)
            {
                return;
            }

            try
            {
                // The length is the header plus one control id, because a button packet carries no
                // value payload.
                var btnAction = new ButtonAction
                {
                    Header =
                        new CMDHeader
                            {
                                PacketLength =
                                    (ushort)(PMConstants.CMDHeaderSize + PMConstants.ControlIDSize)
                            }
                };

                btnAction.Header.Command = Math.Abs(c.ControlValue - 1.0d) < SharedConstants.DoubleValueDifference
                                        ? PMCommand.BtnActionPush
                                        : PMCommand.BtnActionPull;

                btnAction.Header.Modifiers = c.Modifiers;
                btnAction.ControlInfo = new ControlId(c.ControlID.IndexNumber, c.ControlID.ControlType, false);

                var pPacket = GenerateButtonActionPacket(btnAction);
                FirePacketReady(pPacket);
            }
            catch (Exception ex)
            {
                // Critical exceptions propagate. Others are logged and swallowed, so the caller
                // learns nothing and no packet is raised.
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }
        }

        /// <summary>
        /// Sends a numeric value. When the control needs unit conversion, the value is first
        /// converted from the client's configured distance units to canonical coordinates, so such
        /// controls always send canonical values.
        /// </summary>
        public void SendValue(ControlAction c)
        {
            double dDoubleValue;
            byte[] pPacket;

            if (null == c)
            {
                return;
            }

            try
            {
                if (c.ControlID.UnitConversionNecessary)
                {
                    dDoubleValue = _pmControls.ConvertControlValue(_pmControls.ClientSettings.System.DistanceUnits,
                                                                   DistanceUnits.CanonicalCoordinates,
                                                                   c.ControlValue,
                                                                   false);
                }
                else
                {
                    dDoubleValue = c.ControlValue;
                }

                // The length is header + control id + ControlValueSize, which must cover the bytes
                // GenerateNumValActionPacket writes for Value.
                var numValAction = new NumValAction
                        {
                            Header = new CMDHeader((ushort)(PMConstants.CMDHeaderSize +
                                PMConstants.ControlIDSize +
                                PMConstants.ControlValueSize), PMCommand.NumValActionPush, CMDModifiers.None),
                            ControlInfo = new ControlId(c.ControlID.IndexNumber, c.ControlID.ControlType, false),
                            Value = dDoubleValue
                        };

                pPacket = GenerateNumValActionPacket(numValAction);
                FirePacketReady(pPacket);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }
        }

        public void SendText(ControlAction c)
        {
            if (null == c)
            {
                return;
            }

            try
            {
                // The header length adds the UTF-8 byte count of the text, for example 3 bytes for
                // "abc", so the generator's copy fills the buffer exactly. A ControlStrValue that
                // is null or not a string throws here and ends in the catch below.
                var strValAction = new StrValAction
                    {
                        Header = new CMDHeader((ushort)(PMConstants.CMDHeaderSize +
                                    PMConstants.ControlIDSize + Encoding.UTF8.GetByteCount((string)c.ControlStrValue)),
                                    PMCommand.StrValActionPush, CMDModifiers.None),
                        ControlInfo = new ControlId(c.ControlID.IndexNumber, c.ControlID.ControlType, false),
                        Value = (string)c.ControlStrValue
                    };

                var pPacket = GenerateStrValActionPacket(strValAction);
                FirePacketReady(pPacket);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }
        }

        /// <summary>
        /// The caller's header, including PacketLength, is used as given and must cover one
        /// ControlIDSize slot for each entry in ControlsInfo.
        /// </summary>
        public void SendSubscribeCommand(SubscribeAction c)
        {
            if (null == c)
            {
                return;
            }

            try
            {
                var pPacket = GenerateSubscribeRequestPacket(c);
                FirePacketReady(pPacket);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }
        }

        /// <summary>
        /// Announces a rendering-path file. Only the array's length, the given hash, fileLength and
        /// the name go into the packet, not the file bytes. A null filename or array throws inside
        /// the try and is handled by the catch.
        /// </summary>
        public void SendRenderingPathToVisualizer(string filename, byte[] fileByteArray, int fileLength, byte[] fileHash)
        {
            ushort packetLength;

            try
            {
                FileReadyAction rewindInit = new FileReadyAction
                {
                    FileSize = (uint)fileByteArray.Length,
                    Hash = fileHash,
                    FileLength = (uint)fileLength,
                    FilePathLength = (uint)Encoding.UTF8.GetByteCount(filename),
                    FilePath = filename
                };
                // The fixed fields plus the UTF-8 path bytes. The sum is cast to ushort, so the
                // whole packet must fit in that range.
                packetLength = (ushort)(PMConstants.CMDHeaderSize + PMConstants.FileSizeFieldSize + PMConstants.HashSize +
                    PMConstants.FileLengthFieldSize + PMConstants.FilePathLengthSize + rewindInit.FilePathLength);
                rewindInit.Header = new CMDHeader(packetLength, PMCommand.ResumePrep, CMDModifiers.None);
                var pPacket = GenerateFileReadyPacket(rewindInit);
                FirePacketReady(pPacket);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }
        }

        /// <summary>
        /// Unlike the other send methods, this overload has no try/catch, so generator exceptions
        /// reach the caller. A null action is logged at Info level and nothing is sent.
        /// </summary>
        internal void SendAction(AccessControlSetReadonlyAction c)
        {
            if (c == null)
            {
                PMExceptionHandler.LogMessage((string)StringTable.Get(55340), PMExceptionHandler.Level.Info,
                                              (string)StringTable.Get(54478));
                return;
            }

            // Replaces any header the caller set. The length is the header + HashSize + 4 bytes
            // for the Int32 Readonly flag.
            c.Header = new CMDHeader((ushort)(PMConstants.CMDHeaderSize + PMConstants.HashSize + 4),
                                     PMCommand.AccControlSetReadonly, CMDModifiers.None);
            var pPacket = GenerateAccControlSetReadonlyPacket(c);
            FirePacketReady(pPacket);
        }

        internal void SendAction(AccessControlChangePwdAction c)
        {
            if (c == null)
            {
                PMExceptionHandler.LogMessage((string)StringTable.Get(55456), PMExceptionHandler.Level.Info,
                                              (string)StringTable.Get(54478));
                return;
            }

            // Replaces the caller's header. The length holds the header plus two HashSize hashes,
            // old then new.
            c.Header = new CMDHeader((ushort)(PMConstants.CMDHeaderSize + PMConstants.HashSize + PMConstants.HashSize),
                                     PMCommand.AccControlChangePwd, CMDModifiers.None);
            var pPacket = GenerateAccControlChangePwdPacket(c);
            FirePacketReady(pPacket);
        }
        #endregion
    }
}
