/*
 * Writes a firmware image to a device on a background thread and reports the outcome through the
 * OnCompeleted event. Program starts Flash asynchronously, and FlashCompleted ends that call and
 * closes the device session. Flash runs three steps in order: open a session, stream the data in
 * chunks, then finish the session. Every packet goes through SendPacket, which retries and also
 * moves the write offset forward from the device's replies.
 */
using System;
using System.IO;
using System.Threading;

using ZennoRix.Flashers;
using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Tools;

using DeviceFlashing3;
using Errors;

namespace DeviceFlashing2
{
    class DeviceFlasher : IFlasher
    {
        private delegate Boolean FlashWorker(Byte[] data);

        DevDescr devDescr;
        DeviceBase device;
        DeviceTransport transport;

        public event FlasherProgress OnProgress;
        public event FlasherCompleted OnCompeleted;

        public DeviceFlasher(DevDescr o, DeviceBase u, DeviceTransport v)
        {
            devDescr = o;
            device = u;
            transport = v;
        }

        public void Program(byte[] o)
        {
            FlashWorker worker = new FlashWorker(Flash);
            // The delegate is passed as the async state so that FlashCompleted can call EndInvoke
            // on the same instance.
            worker.BeginInvoke(o, new AsyncCallback(FlashCompleted), worker);
        }

        private Boolean Flash(byte[] o)
        {
            ErrorCode u = ErrorCode.Ok;
            try
            {
                device.IsSessionOpen();

                u = StartSession();
                if (u != ErrorCode.Ok)
                {
                    ReportCompleted(u, "Could not initialize stream session");
                    return false;
                }

                u = WriteData(o);
                if (u != ErrorCode.Ok)
                {
                    ReportCompleted(u, "Could not write data");
                    return false;
                }

                u = FinishSession();
                // A timeout on the finishing packet still counts as success, because all the data
                // has already been written.
                if (u == ErrorCode.Timeout)
                    u = ErrorCode.Ok;

                ReportCompleted(u);

                return u == ErrorCode.Ok;
            }
            catch (FlasherException ex)
            {
                // Keeps the last step's code if it was an error, and reports Failed otherwise.
                ErrorCode code = (u != ErrorCode.Ok) ? u : ErrorCode.Failed;
                ReportCompleted(code, ex.Message);
                return false;
            }
            catch (IOException ex)
            {
                ErrorCode code = (u != ErrorCode.Ok) ? u : ErrorCode.Failed;
                ReportCompleted(code, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs after Flash returns or throws. The finally block closes the device session whether
        /// or not the flash succeeded.
        /// </summary>
        private void FlashCompleted(IAsyncResult o)
        {
            try
            {
                ((FlashWorker)o.AsyncState).EndInvoke(o);
            }
            catch (Exception ex)
            {
                ReportCompleted(ErrorCode.Failed, ex.Message);
            }
            finally
            {
                device.CloseSession();
            }
        }

        private ErrorCode StartSession()
        {
            UInt32? offset = null;
            ErrorCode result = ErrorCode.Ok;
            Boolean retry = false;

            try
            {
                // A FlasherFailure on the first attempt leads to one more attempt after 500 ms.
                // Any exception on the second attempt is reported and returned as SessionFailed.
                result = SendPacket(transport.BuildPacketKind1(devDescr), ref offset);
            }
            catch (FlasherFailure)
            {
                Thread.Sleep(500);
                retry = true;
            }
            if (!retry)
                return result;

            try
            {
                result = SendPacket(transport.BuildPacketKind1(devDescr), ref offset);
            }
            catch (Exception ex)
            {
                result = ErrorCode.SessionFailed;
                ReportCompleted(result, ex.Message);
                return result;
            }

            return result;
        }

        private ErrorCode FinishSession()
        {
            // The offset stays null, so SendPacket leaves it alone for this control packet.
            UInt32? offset = null;

            try
            {
                return SendPacket(transport.BuildPacketKind3(devDescr), ref offset);
            }
            catch (FlasherFailure)
            {
                // A FlasherFailure comes back as Timeout rather than an exception, and Flash then
                // treats it as success.
                return ErrorCode.Timeout;
            }
        }
        
        private ErrorCode WriteData(Byte[] StreamData)
        {
            Int32 left;
            UInt32? offset;
            Byte[] packet;
            ErrorCode result;

            left = StreamData.Length;
            offset = new UInt32?(0);

            while (left > 0)
            {
                if (OnProgress != null)
                    OnProgress(StreamData.Length, left);

                // Sends chunks of at most 1024 bytes, and the last one is flagged. For 2500 bytes
                // the chunks are 1024, 1024 and 452, with the flag set on the 452.
                Int32 size = ((left <= 1024) ? left : 1024);
                packet = transport.BuildDataPacket(devDescr, StreamData, offset.Value, size, size == left);
                result = SendPacket(packet, ref offset);
                if (result != ErrorCode.Ok)
                    return result;

                // The remaining count comes from the offset the device reported back, not from the
                // chunk size. The device's next_offset therefore decides where the next chunk
                // starts.
                left = (Int32)(StreamData.Length - (long)offset.Value);
            }

            if (OnProgress != null)
                OnProgress(StreamData.Length, 0);

            return ErrorCode.Ok;
        }

        private ErrorCode SendPacket(Byte[] o, ref UInt32? u)
        {
            ErrorCode v = ErrorCode.Ok;
            ResultWrite x;

            Int32 y;
            Int32 timeout;
            // The packet's format byte sets the read timeout. For FlashProtocol transports it sits
            // at index 6, otherwise at index 0.
            FirmwareFormat format = (FirmwareFormat)o[0];

            if (transport is FlashProtocol)
                format = (FirmwareFormat)o[6];

            if (devDescr.MediaType == DevMediaType.Usb && format == FirmwareFormat.Binary)
                timeout = 10000;
            else
                timeout = 2000;

            y = 3;
            // Allows three attempts. After each decrement y is 2, 1, then 0, so a FlasherFailure
            // on the third attempt is rethrown to the caller. An error reply also leads to another
            // attempt, and the last error code is returned.
            while (y-- > 0)
            {
                device.SendData(o);

                try
                {
                    Byte[] response = device.ReadData(timeout);

                    Object reply = transport.ExecuteCommand(devDescr, format, response);

                    if (reply is ErrorCode)
                    {
                        v = (ErrorCode)reply;
                    }
                    else
                    {
                        v = ErrorCode.Ok;

                        // The offset changes only when the caller passed a non-null offset and the
                        // reply is a ResultWrite.
                        if (u != null)
                        {
                            x = reply as ResultWrite;
                            if (x != null)
                                u = new UInt32?(x.next_offset);
                        }
                    }
                }
                catch (FlasherFailure)
                {
                    v = ErrorCode.Timeout;
                    if (y <= 0)
                        throw;
                }

                if (v == ErrorCode.Ok)
                    break;
            }

            return v;
        }

        /// <summary>
        /// Listeners get success only for ErrorCode.Ok, together with an optional message.
        /// </summary>
        private void ReportCompleted(ErrorCode o, String u = null)
        {
            if (OnCompeleted != null)
                OnCompeleted(devDescr, (o == ErrorCode.Ok), u);
        }
    }
}
