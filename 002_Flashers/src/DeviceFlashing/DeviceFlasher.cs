/*
 * Flashes a byte image to a device reached through an FtdiDevice, running the work off the
 * caller's thread. Program starts Flash asynchronously. Flash opens the device, and Connect runs a
 * handshake and firmware check that set the shared connected flag. Write reads that flag before
 * streaming the image in chunks through WriteChunk and SendData, and records the outcome in
 * succeeded, which Flash then reports through OnCompeleted. OnProgress receives (total, remaining)
 * counts along the way, OnFlashFinished ends the asynchronous call and closes the device, and all
 * protocol text comes from LookupText by numeric id.
 */
namespace DeviceFlashing
{
    using System;
    using System.Threading;
    using FlasherStubs;
    using FtdiDriver;
    using ZennoRix.Devices;
    using ZennoRix.Flashers;

    internal partial class DeviceFlasher : IFlasher
    {
        private LogHandler logHandler;
        private FtdiDevice device;
        private NullFlasherProtocol flasherProtocol;
        private DevDescr descriptor;
        /// <summary>
        /// Set by Connect and read by Write; Write skips all chunk writing when it is false.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Starts true in the constructor; Write overwrites it, and Flash passes it to OnCompeleted
        /// as the success flag.
        /// </summary>
        private bool succeeded;
        /// <summary>
        /// Added to each chunk's byte offset to form the address sent in WriteChunk's command.
        /// </summary>
        private int baseAddress;

        public event FlasherProgress OnProgress;

        public event FlasherCompleted OnCompeleted;

        public void AddLogHandler(LogHandler handler)
        {
            // Lock-free update: combine with the value read, and publish only if logHandler still
            // holds that value; otherwise CompareExchange returns the newer value and the loop
            // retries with it.
            LogHandler current = logHandler;
            LogHandler previous;
            do
            {
                previous = current;
                LogHandler combined = (LogHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange<LogHandler>(ref logHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveLogHandler(LogHandler handler)
        {
            LogHandler current = logHandler;
            LogHandler previous;
            do
            {
                previous = current;
                // Same compare-and-retry loop as AddLogHandler, removing instead of combining.
                LogHandler reduced = (LogHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange<LogHandler>(ref logHandler, reduced, previous);
            }
            while (current != previous);
        }

        public DeviceFlasher(DevDescr descriptor, FtdiDevice device, NullFlasherProtocol flasherProtocol)
        {
            succeeded = true;
            RegisterInstance(this);
            this.descriptor = descriptor;
            this.device = device;
            this.flasherProtocol = flasherProtocol;
        }

        public void Program(byte[] data)
        {
            FlashDelegate flash = new FlashDelegate(Flash);
            AsyncCallback callback = new AsyncCallback(OnFlashFinished);
            // The delegate is passed as the async state so OnFlashFinished can call EndInvoke on
            // it; Program returns before flashing starts.
            flash.BeginInvoke(data, callback, flash);
        }

        private void OnFlashFinished(IAsyncResult result)
        {
            // EndInvoke rethrows anything Flash did not catch itself (Flash handles only
            // FlasherException), so those failures are reported here; the bool result is
            // discarded.
            try
            {
                ((FlashDelegate)result.AsyncState).EndInvoke(result);
            }
            catch (Exception ex)
            {
                if (OnCompeleted != null)
                {
                    OnCompeleted(descriptor, false, ex.Message);
                }
            }
            finally
            {
                // Runs whether or not Flash threw, so the device is closed after every run.
                device.CloseDevice();
            }
        }

        private bool Flash(byte[] data)
        {
            try
            {
                device.SetWriteData(descriptor.SerialStr);
                if (!device.OpenDevice())
                {
                    if (OnCompeleted != null)
                    {
                        OnCompeleted(descriptor, false, LookupText(680));
                    }
                    return false;
                }
                // Connect does not throw on failure; it leaves connected false, Write then sets
                // succeeded to false, and OnCompeleted below still fires with that value.
                Connect();
                Write(data);
                if (OnCompeleted != null)
                {
                    OnCompeleted(descriptor, succeeded, null);
                }
                // Returns true even when succeeded is false; callers see the real outcome only
                // through OnCompeleted.
                return true;
            }
            catch (FlasherException ex)
            {
                if (OnCompeleted != null)
                {
                    OnCompeleted(descriptor, false, ex.Message);
                }
                return false;
            }
        }

        private void Connect()
        {
            try
            {
                device.Reset();
                device.WriteText(LookupText(812));
                string reply = ReadReply();
                // A second line is read and discarded; a failure reading it is ignored so it
                // cannot abort the handshake.
                try
                {
                    ReadReply();
                }
                catch
                {
                }
                // If the first reply starts with this prefix, the device is reset, sent a
                // different command, given 500 ms, and the handshake is retried once.
                if (reply.StartsWith(LookupText(820)))
                {
                    device.Reset();
                    device.WriteText(LookupText(842));
                    Thread.Sleep(500);
                    device.WriteText(LookupText(812));
                    reply = ReadReply();
                    try
                    {
                        ReadReply();
                    }
                    catch
                    {
                    }
                }
                if (reply.StartsWith(LookupText(868)))
                {
                    connected = true;
                }
                else
                {
                    ReportNotResponding();
                    connected = false;
                }
                // Runs even after a failed handshake; either failure leaves connected false.
                if (!CheckFirmware())
                {
                    connected = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception closes the device and is logged rather than propagated, so Flash
                // goes on to call Write with connected false.
                device.CloseDevice();
                connected = false;
                if (logHandler != null)
                {
                    logHandler(ex.Message);
                }
            }
        }

        private bool CheckFirmware()
        {
            device.WriteText(LookupText(892));
            string reply = ReadReply();
            if (reply != LookupText(900))
            {
                ReportUnexpectedReply(reply);
                return false;
            }
            return true;
        }

        private void Write(byte[] data)
        {
            device.SetWriteData(descriptor.SerialStr);
            // The device is closed at the end only if it was open on entry; a device opened here
            // stays open until OnFlashFinished closes it.
            bool wasOpen = device.IsOpen();
            if (!wasOpen)
            {
                device.OpenDevice();
            }
            if (!connected)
            {
                succeeded = false;
                if (wasOpen)
                {
                    device.CloseDevice();
                }
                return;
            }
            byte[] image = (byte[])data.Clone();
            int remaining = image.Length;
            int offset = 0;
            bool failed = false;
            try
            {
                // Loops while at least 8 bytes remain, and a failed chunk stops the loop. Chunks
                // are 1024 bytes, or below that the remainder rounded down to a multiple of 8 by
                // the mask. Example: 2500 bytes gives chunks of 1024, 1024 and 448, then 4 bytes
                // remain and the loop ends.
                while (!failed && remaining > 7)
                {
                    if (OnProgress != null)
                    {
                        OnProgress(image.Length, remaining);
                    }
                    int chunk = remaining > 1024 ? 1024 : remaining & 2147483640;
                    failed = !WriteChunk((uint)(baseAddress + offset), image, offset, chunk);
                    remaining -= chunk;
                    offset += chunk;
                }
                // Progress is reported as (total, remaining): before each chunk, then (total, 0)
                // after the loop, then (total, total) in the finally block.
                if (OnProgress != null)
                {
                    OnProgress(image.Length, 0);
                }
                device.WriteText(LookupText(906));
            }
            catch (Exception ex)
            {
                failed = true;
                if (logHandler != null)
                {
                    logHandler(LookupText(914) + ex.Message);
                }
            }
            finally
            {
                if (wasOpen)
                {
                    device.CloseDevice();
                }
                if (OnProgress != null)
                {
                    OnProgress(image.Length, image.Length);
                }
                // An exception or a failed chunk makes the outcome false.
                succeeded = !failed;
            }
        }

        private bool WriteChunk(uint address, byte[] data, int offset, int count)
        {
            // The command must be answered with the text for id 900 before any data is sent.
            device.WriteText(LookupText(970) + address.ToString() + LookupText(978) + count.ToString() + LookupText(984));
            string reply = ReadReply();
            if (reply != LookupText(900))
            {
                ReportUnexpectedReply(reply);
                return false;
            }
            // Data is resent while the reply equals the retry text, at most 3 sends in total, as
            // attempts goes from 3 to 2 to 1 to 0. Success requires the final reply to match id
            // 1006.
            int attempts = 3;
            do
            {
                SendData(data, offset, count);
                reply = ReadReply();
            }
            while (reply == LookupText(990) && --attempts != 0);
            return reply == LookupText(1006);
        }

        private void ReportNoConnection()
        {
            if (logHandler != null)
            {
                logHandler(LookupText(1014));
            }
        }

        private void ReportNotResponding()
        {
            if (logHandler != null)
            {
                logHandler(LookupText(1124));
            }
        }

        private void ReportUnexpectedReply(string reply)
        {
            if (logHandler != null)
            {
                logHandler(LookupText(1182) + reply + LookupText(1212));
            }
        }

        private void SendData(byte[] data, int offset, int count)
        {
            // Sends count bytes in blocks of up to 45 via SendBlock and sums the bytes into
            // checksum. The sum is written and reset after every 20 blocks and after the last
            // block. Example: count 1024 gives 22 full blocks and one of 34, with sums written
            // after block 20 (900 bytes) and block 23 (124 bytes).
            uint block = 0u;
            uint remaining = (uint)count;
            uint checksum = 0u;
            while (remaining != 0u)
            {
                uint length = remaining <= 45u ? remaining : 45u;
                for (int i = 0; i < length; i++)
                {
                    checksum += data[offset + (long)(45u * block) + i];
                }
                SendBlock(data, (uint)(offset + (long)(45u * block)), length);
                remaining -= length;
                if ((block + 1u) % 20u == 0u || remaining == 0u)
                {
                    WriteChecksum(checksum);
                    checksum = 0u;
                }
                block++;
            }
        }

        private void WriteChecksum(uint checksum)
        {
            device.WriteText(checksum.ToString() + LookupText(984));
        }

        private byte EncodeSixBits(uint value)
        {
            // Maps the low 6 bits to a printable byte: 1..63 become 0x21..0x5F by adding 0x20, and
            // 0 becomes 0x60 rather than 0x20. Example: 5 gives 0x25.
            byte bits = (byte)(value & 0x3Fu);
            if (bits == 0)
            {
                return 0x60;
            }
            return (byte)(bits + 0x20);
        }

        private string CleanReply(string reply)
        {
            // Removes every occurrence of both texts anywhere in the reply, not just at its ends.
            reply = reply.Replace(LookupText(984), "");
            return reply.Replace(LookupText(1218), "");
        }

        private string ReadReply()
        {
            string reply;
            // If ReadLine fails, the failure is only logged, and whatever reply holds is still
            // cleaned and returned.
            if (!device.ReadLine(out reply))
            {
                ReportNoConnection();
            }
            return CleanReply(reply);
        }

        private string BytesToString(byte[] data)
        {
            // Each byte becomes the char with the same code, 0..255.
            string text = "";
            for (int i = 0; i < data.Length; i++)
            {
                text = text + ((char)data[i]).ToString();
            }
            return text;
        }

        private static string LookupText(int id)
        {
            return (string)Resources.ResourceStrings.GetString(id);
        }
    }
}
