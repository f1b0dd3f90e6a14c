/*
 * Turns raw network packets into typed events for the GUI. HandleRawInputData reads a command byte
 * from each packet and copies the payload after a fixed offset into dataToParse. It then passes
 * that payload to the parser for the command and raises ParsedDataReady with the result, while a
 * notification request raises NotificationSent with a localized message instead. The parsers log
 * non-critical exceptions as warnings and return null, and rethrow critical ones. Pin status
 * parsing combines PinStateParser with motor mapping data from the PmControls instance resolved
 * from the container in the constructor.
 */
namespace BrilaDex.GUI.Network
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Interfaces;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Shared.Core;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using AccStatus = BrilaDex.GUI.Models.PMAccess;

    /// <summary>
    /// Class used to parse incoming data from network
    /// </summary>
    public class InputDataParser : IInputDataParser
    {
        #region Fields

        /// <summary>
        /// Pin state parser
        /// </summary>
        private PinStateParser pinStateParser;

        /// <summary>
        /// BrilaDex controls core service
        /// </summary>
        private PmControls pmControls;

        /// <summary>
        /// Payload of the last received packet
        /// </summary>
        private byte[] dataToParse;

        #endregion

        #region Methods

        /// <summary>
        /// Handles raw input data
        /// </summary>
        /// <param name="sender">Object that the event belongs to</param>
        /// <param name="e">Event args</param>
        public void HandleRawInputData(object sender, EventArgs<byte[]> e)
        {
            // A null packet is dropped silently and raises no event.
            if (e.Data == null)
            {
                return;
            }

            try
            {
                // The command byte is read at CMDOffset less PacketLengthSize within e.Data.
                // Casting to the enum does not validate the value, so an unknown byte reaches the
                // default case below. An array too short for this index throws and ends in the
                // catch block.
                PMCommand cmd = (PMCommand)e.Data[PMConstants.CMDOffset - PMConstants.PacketLengthSize];
                // dataSize is zero or negative when the packet holds nothing past
                // DataToParseOffset. For example, a 20-byte array with an offset of 8 gives 12
                // payload bytes.
                var dataSize = e.Data.Length - PMConstants.DataToParseOffset;

                // This is tested before the size check, so a notification request needs no
                // payload.
                if (cmd == PMCommand.NotificationRequest)
                {
                    this.OnNotificationSent(MessageLocator.GetLocalizedString(MessageId.APP_ERROR_INFO_NOTIFICATION_LOCKED));
                }
                else if (dataSize > 0)
                {
                    // The field is replaced on every packet with payload, so it only ever holds
                    // the latest payload.
                    this.dataToParse = new byte[dataSize];
                    Array.Copy(e.Data, PMConstants.DataToParseOffset, this.dataToParse, 0, dataSize);

                    switch (cmd)
                    {
                        case PMCommand.MotorControlsData:
                            {
                                var value = ParseControlsChangeInfo(this.dataToParse);
                                // A null list means parsing failed, and in that case no event is
                                // raised for this command.
                                if (value != null)
                                {
                                    this.OnParsedDataReady(new ParsedData(PMCommand.MotorControlsData, value));
                                }
                            }

                            break;
                        case PMCommand.PinStatus:
                            {
                                // The pin state is decoded against the current motor mapping taken
                                // from PmControls at the time the packet arrives.
                                PinStates value = this.pinStateParser.GetPinState(this.dataToParse, this.pmControls.GetMotorsMappingData());
                                this.OnParsedDataReady(new ParsedData(PMCommand.PinStatus, value));
                            }

                            break;
                        case PMCommand.FileNeeded:
                            {
                                var value = this.ParseFileNeededPacket(this.dataToParse);
                                // The result is null when the payload is not exactly HashSize
                                // bytes, and the event is still raised with that null.
                                this.OnParsedDataReady(new ParsedData(PMCommand.FileNeeded, value));
                            }

                            break;
                        case PMCommand.CloseFile:
                            {
                                var value = this.ParseCloseFilePacket(this.dataToParse);
                                this.OnParsedDataReady(new ParsedData(PMCommand.CloseFile, value));
                            }

                            break;
                        case PMCommand.ActionOnControl:
                            {
                                // A null result means decoding failed, so no event is raised.
                                StrValAction value = this.ParseStrValAction(this.dataToParse);
                                if (value != null)
                                {
                                    this.OnParsedDataReady(new ParsedData(PMCommand.ActionOnControl, value));
                                }
                            }

                            break;
                        case PMCommand.AcceptAccControl:
                            {
                                // ParseAccStatus returns null for a short or failing payload, and
                                // the event is still raised with that null.
                                AccStatus status = ParseAccStatus(this.dataToParse);
                                this.OnParsedDataReady(new ParsedData(PMCommand.AcceptAccControl, status));
                            }

                            break;
                        // Commands without a parser here are ignored after their payload has been
                        // copied.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Critical exceptions propagate to the caller. Other exceptions are logged as
                // warnings and the packet raises no event.
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning);
            }
        }

        /// <summary>
        /// Parses the acceptation control status
        /// </summary>
        /// <param name="data">the acceptation control packet</param>
        /// <returns>the acceptation control status packet (strip)</returns>
        private static AccStatus ParseAccStatus(byte[] data)
        {
            try
            {
                // A payload shorter than AccControlStatusDataSize is logged at Info level and
                // yields null rather than an exception.
                if (data.Length < PMConstants.AccControlStatusDataSize)
                {
                    PMExceptionHandler.LogMessage("Acceptation control status data is too short", PMExceptionHandler.Level.Info, "InputDataParser.ParseAccStatus");
                    return null;
                }

                // The status is a 32-bit integer at AccControlStatusOffset, read by BitConverter
                // in the machine's byte order.
                AccStatus status = new AccStatus(BitConverter.ToInt32(data, PMConstants.AccControlStatusOffset));

                return status;
            }
            catch (Exception ex)
            {
                // Unlike the other parsers, this catch does not check IsCritical, so every
                // exception is logged and turned into null.
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning, "InputDataParser.ParseAccStatus");
                return null;
            }
        }

        /// <summary>
        /// Parse controls change info
        /// </summary>
        /// <param name="data">Data to parse</param>
        /// <returns>List of controls change info packets</returns>
        private static List<ControlChangeInfo> ParseControlsChangeInfo(byte[] data)
        {
            try
            {
                List<ControlChangeInfo> changeInfoList = new List<ControlChangeInfo>();

                // Integer division drops any trailing partial record. For example, 2.5 records'
                // worth of bytes yields 2 entries.
                int controlNumber = (int)(data.Length / PMConstants.ControlInfoSize);
                for (int i = 0; i < controlNumber; i++)
                {
                    // Record i starts at ControlInfoSize times i, and each field sits at a fixed
                    // offset inside that record.
                    ushort index = BitConverter.ToUInt16(data, (PMConstants.ControlInfoSize * i) + PMConstants.IndexNumberOffset);
                    PMControlType type = (PMControlType)Convert.ToByte(data[(PMConstants.ControlInfoSize * i) + PMConstants.ControlTypeOffset]);
                    byte flags = data[(PMConstants.ControlInfoSize * i) + PMConstants.ControlFlagsOffset];

                    // Only the lowest bit of the flags byte is used, and it becomes the third
                    // ControlId argument.
                    ControlId id = new ControlId(index, type, ((flags & 0b00000001) != 0));
                    // The value is an 8-byte double read in machine byte order.
                    double value = BitConverter.ToDouble(data, (PMConstants.ControlInfoSize * i) + PMConstants.ControlValueOffset);

                    ControlChangeInfo cci = new ControlChangeInfo(id, value);
                    changeInfoList.Add(cci);
                }

                return changeInfoList;
            }
            catch (Exception ex)
            {
                // A failure in any record discards the whole list, so callers get null and never a
                // partial list.
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning);
                return null;
            }
        }

        /// <summary>
        /// Parses the data to string action
        /// </summary>
        /// <param name="data">the data to parse</param>
        /// <returns>string value actions object</returns>
        public StrValAction ParseStrValAction(byte[] data)
        {
            try
            {
                // The payload holds a single control id followed by text, with no repeated
                // records.
                ushort index = BitConverter.ToUInt16(data, PMConstants.IndexNumberOffset);
                PMControlType type = (PMControlType)Convert.ToByte(data[PMConstants.ControlTypeOffset]);
                // The third ControlId argument is always false here, unlike the flag bit read for
                // motor control records.
                ControlId id = new ControlId(index, type, false);
                // The text spans valueLength bytes starting at ControlValueOffset. If that range
                // runs past the array, GetString throws and the method returns null.
                int valueLength = data.Length - PMConstants.ControlIDSize;
                string value = Encoding.UTF8.GetString(data, PMConstants.ControlValueOffset, valueLength);
                // A default CMDHeader is attached, since the header bytes were stripped before
                // parsing.
                return new StrValAction(new CMDHeader(), id, value);
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning);
                return null;
            }
        }

        /// <summary>
        /// Parses the file needed packet
        /// </summary>
        /// <param name="data">the data to parse</param>
        /// <returns>the data with hash code or null</returns>
        public byte[] ParseFileNeededPacket(byte[] data)
        {
            try
            {
                // Only a payload of exactly HashSize bytes is accepted, and the same array is
                // returned without copying. Any other length gives null.
                if (data.Length == PMConstants.HashSize)
                {
                    return data;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning);
                return null;
            }
        }

        /// <summary>
        /// Parses the closing file packet
        /// </summary>
        /// <param name="data">the data to parse</param>
        /// <returns>the data with the hash code</returns>
        public byte[] ParseCloseFilePacket(byte[] data)
        {
            try
            {
                // The same exact-length rule as the file-needed packet applies, and the payload
                // array itself is returned.
                if (data.Length == PMConstants.HashSize)
                {
                    return data;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                {
                    throw;
                }

                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Warning);
                return null;
            }
        }

        #region Events

        /// <summary>
        /// Event send when data is ready
        /// </summary>
        public event EventHandler<EventArgs<ParsedData>> ParsedDataReady;

        /// <summary>
        /// Event send when notification message is ready
        /// </summary>
        public event EventHandler<EventArgs<string>> NotificationSent;

        /// <summary>
        /// Calls handler of ParsedDataReady event
        /// </summary>
        /// <param name="data">Data argument of event</param>
        protected void OnParsedDataReady(ParsedData data)
        {
            // Copying the delegate to a local keeps a subscriber that detaches between the null
            // check and the call from causing a null reference.
            var handler = this.ParsedDataReady;
            if (handler != null)
            {
                handler(this, new EventArgs<ParsedData>(data));
            }
        }

        /// <summary>
        /// Calls handler of NotificationSent event
        /// </summary>
        /// <param name="message">Message argument of event</param>
        protected void OnNotificationSent(string message)
        {
            // The local copy guards against concurrent unsubscription in the same way as
            // OnParsedDataReady.
            var handler = this.NotificationSent;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(message));
            }
        }

        #endregion

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDataParser"/> class
        /// </summary>
        public InputDataParser() : base()
        {
            // The pin state parser is created once and reused for every PinStatus packet.
            this.pinStateParser = new PinStateParser();
            // PmControls must already be registered in the default SimpleIoc container when this
            // parser is built, because the instance is resolved only here.
            this.pmControls = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<PmControls>();
        }

        #endregion
    }
}
