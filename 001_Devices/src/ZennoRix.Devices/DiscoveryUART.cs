/*
 * Finds out which device, if any, answers on a named serial port and describes it as a
 * UARTDevDescr with type, unique id and firmware version. Search first tries an 8-byte broadcast
 * at 57600 baud and then falls back to ASCII commands at 19200 baud. SearchBinary instead talks to
 * a bootloader with CRC-checked frames at 921600 baud. Every exchange opens the port, writes,
 * sleeps, reads one burst and closes the port again, so calls never share an open port. The static
 * size, offset, header and CRC fields define the binary frame layout that BuildFrame writes and
 * the readers check.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using ZennoRix.Tools;

#pragma warning disable
namespace ZennoRix.Devices
{
    public partial class DiscoveryUART
    {
        /// <summary>
        /// Device type bytes sent one after another in the first broadcast of Search.
        /// </summary>
        private static readonly byte[] engineBootDevTypes;
        /// <summary>
        /// Bytes that BuildFrame copies to headerOffset in every binary frame.
        /// </summary>
        private static readonly byte[] frameHeader;
        /// <summary>
        /// Computes the CRC appended by BuildFrame and checks the CRC of binary replies.
        /// </summary>
        private static readonly CRCTool crc;
        /// <summary>
        /// Field sizes in bytes; their sum is the length of a built frame, and which terms are
        /// added depends on the arguments given to BuildFrame.
        /// </summary>
        private static readonly int headerSize;
        private static readonly int lengthSize;
        private static readonly int commandSize;
        private static readonly int paramSize;
        private static readonly int valueSize;
        private static readonly int crcSize;
        /// <summary>
        /// Byte positions of each field inside a binary frame, used both for building requests and
        /// for reading replies.
        /// </summary>
        private static readonly int headerOffset;
        private static readonly int lengthOffset;
        private static readonly int commandOffset;
        private static readonly int paramOffset;
        private static readonly int valueOffset;
#pragma warning restore

        /// <summary>
        /// Runs the broadcast probe first; a reply with no error marks the device as regular.
        /// Otherwise it falls back to ASCII discovery. The result is null when the type stays
        /// Unknown, or when the family differs from the one requested, unless Any was asked for or
        /// the device is UnsupportedDevice.
        /// </summary>
        public static UARTDevDescr Search(DevFamily family,
                                          string a_port_name)
        {
            // Defaults used when a probe gives no data: version 0, uid 0 and type byte 0.
            var ver = new FlashVer(0U);
            uint uid = 0U;
            byte dev_type = 0;
            bool regular = false;
            RequestError err = RequestError.Ok;
            byte[] resp = EngineBootBroadcast1(engineBootDevTypes, a_port_name, out err);
            if (resp.Length != 0 && err == RequestError.Ok)
            {
                regular = true;
                // The type sits in byte 3 and the uid in bytes 0..3, read in the machine's byte
                // order. A reply of 1 to 3 bytes keeps type 0, and that 0 is then sent in the
                // second broadcast.
                if (resp.Length > 3)
                {
                    dev_type = resp[3];
                    uid = BitConverter.ToUInt32(resp, 0);
                }
                // The pause lets the device settle before it is asked again, this time with only
                // its own type.
                Thread.Sleep(100);
                resp = EngineBootBroadcast1(new byte[] { dev_type }, a_port_name, out err);
                // The version word comes from bytes 8..11, so the reply must have at least 12
                // bytes.
                if (err == RequestError.Ok && resp.Length > 11)
                {
                    ver = new FlashVer(BitConverter.ToUInt32(resp, 8));
                }
            }
            else
            {
                bool flag;
                byte[] serial = AsciiDiscovery(a_port_name, 19200, out flag);
                if (flag)
                {
                    // The type byte is taken before the reversal. Reversing the bytes turns the
                    // hex order of the ASCII reply into the order BitConverter expects, e.g. bytes
                    // 12 34 56 78 become 0x12345678 on a little-endian machine.
                    dev_type = serial[0];
                    Array.Reverse(serial);
                    uid = BitConverter.ToUInt32(serial, 0);
                    bool hasVersion;
                    // The version is asked for only after a valid discovery reply. If it fails,
                    // the version stays 0.
                    string q = BootloaderBroadcast2(a_port_name, 19200, out hasVersion);
                    if (hasVersion)
                    {
                        ver = new FlashVer(q);
                    }
                }
            }
            // In the ASCII branch, regular stays false. The last argument is false here and true
            // in SearchBinary.
            UARTDevDescr dev = new UARTDevDescr((DevTypes)dev_type, DevMediaType.UART, ver, uid, regular, a_port_name, false);
            if (dev.Type == DevTypes.Unknown)
                return null;
            if (dev.Family == family
                || family == DevFamily.Any
                || dev.Type == DevTypes.UnsupportedDevice)
            {
                return dev;
            }
            else
            {
                return null;
            }
        }

        // Engineboot
        private static byte[] EngineBootBroadcast1(byte[] dev_types,
                                                   string port_name,
                                                   out RequestError aj)
        {
            byte[] buffer = new byte[0];
            SerialPort port = OpenPort(port_name, 57600, out aj);
            if (aj == RequestError.Busy)
                return buffer;
            for (int k = 0; k < dev_types.Length; k++)
            {
                // Type 12 gets a longer gap (150 ms) before its frame than other types (30 ms).
                if (dev_types[k] == 12)
                    Thread.Sleep(150);
                else
                    Thread.Sleep(30);
                // The frame carries the device type at index 3. The other bytes are fixed.
                WriteToPort(port, new byte[]
                       {
                          0x01,
                          0x00,
                          0x00,
                          dev_types[k],
                          0x08,
                          0x00,
                          0x00,
                          0x00
                       },
                       out aj);
                if (aj != RequestError.Ok)
                    return buffer;
            }
            // All frames are written before anything is read, so one read collects whatever the
            // devices sent back in a single burst.
            Thread.Sleep(150);
            buffer = ReadBytesFromPort(port,
                                       1000,
                                       out aj);
            ClosePort(port);
            return buffer;
        }


        #region EngineBoot 2
        /// <summary>
        /// Sends "VER\r\n" and returns the text between the echoed command and the next CR or LF.
        /// It returns an empty string with aj false on any error, missing echo or missing line end.
        /// </summary>
        private static string BootloaderBroadcast2(string port_name,
                                                   int s,
                                                   out bool aj)
        {
            var str = "";
            aj = false;
            RequestError err = RequestError.Ok;
            var resp = SyncASCIIRequest(port_name, s, 1000, "VER\r\n", out err);
            if (resp.Length <= 0 || err != RequestError.Ok)
                return str;
            int num = resp.IndexOf("VER\r\n");
            if (num == -1)
                return str;
            // num2 points at the '\n' of the echo, so the version text starts at num2 + 1.
            // Example: "VER\r\n1.2.3\r\n" gives num 0, num2 4, start 5, the line end at index 10,
            // and Substring(5, 5) = "1.2.3".
            int num2 = num + 4;
            // FindLineEndOffset returns an offset relative to the start, so adding the start back
            // gives the absolute index. With no CR or LF it returns -1 - start, which makes i
            // equal to -1.
            int i = FindLineEndOffset(resp, num2 + 1) + num2 + 1;
            if (num2 == -1 || i == -1)
                return str;
            str = resp.Substring(num2 + 1, i - (num2 + 1));
            aj = true;
            return str;
        }

        /// <summary>
        /// Returns the distance from start to the nearer of the next '\n' or '\r'. When neither
        /// exists it returns -1 - start, which callers detect after adding start back.
        /// </summary>
        private static int FindLineEndOffset(string text,
                                             int start)
        {
            int lf = text.IndexOf('\n', start);
            int cr = text.IndexOf('\r', start);
            if (lf == -1)
                return cr - start;
            if (cr == -1)
                return lf - start;
            if (lf >= cr)
                return cr - start;
            return lf - start;
        }
        #endregion

        #region DiscAscii

        /// <summary>
        /// Sends "isBin\r\n" and ignores its reply, then sends "disc\r\n". It expects "$disc\r\n"
        /// followed by 8 hex digits and returns those digits as 4 bytes with aj true. Otherwise it
        /// returns an empty array.
        /// </summary>
        private static byte[] AsciiDiscovery(string port_name,
                                             int s,
                                             out bool aj)
        {
            aj = false;
            byte[] ak = new byte[0];
            RequestError al = RequestError.Ok;
            SyncASCIIRequest(port_name, s, 1000, "isBin\r\n", out al);
            string am = SyncASCIIRequest(port_name,
                                         s,
                                         1000,
                                         "disc\r\n",
                                         out al);
            if (al != RequestError.Ok || am == "")
                return ak;
            int an = am.IndexOf("$disc\r\n");
            // 15 = 7 characters of "$disc\r\n" plus 8 hex digits, so the Substring below stays in
            // range.
            if (an == -1 || am.Length < an + 15)
                return ak;
            byte[] serial = StringToByteArray(am.Substring(an + 7, 8));
            if (serial.Length != 4)
                return ak;
            ak = serial;
            aj = true;
            return ak;
        }

        #endregion

        /// <summary>
        /// Opens the port, writes the command, waits 200 ms and then reads one burst of characters.
        /// The port is closed whether or not opening succeeded, since ClosePort only closes an open
        /// port. The text read so far is returned, possibly empty, with err reporting the first
        /// failing step.
        /// </summary>
        protected static string SyncASCIIRequest(string port_name,
                                                 int baudrate,
                                                 int read_timeout,
                                                 string command,
                                                 out RequestError err)
        {
            err = RequestError.Ok;
            char[] buffer = new char[0];
            SerialPort port = OpenPort(port_name, baudrate, out err);
            if (err == RequestError.Ok)
            {
                WriteToPort(port, command, out err);
                Thread.Sleep(200);
                if (err == RequestError.Ok)
                {
                    buffer = ReadCharsFromPort(port, read_timeout, out err);
                }
            }
            ClosePort(port);
            string result = "";
            for (int i = 0; i < buffer.Length; i++)
            {
                result += buffer[i].ToString();
            }
            return result;
        }

        /// <summary>
        /// Передает устройству ASCII команду перехода в загрузчик
        /// </summary>
        public static void SendAsciiBootloaderCommand(string port,
                                                      int numberOfRepetitions = 1,
                                                      int delay = 0)
        {
            RequestError result;
            // The port is opened once for all repetitions. After the first failed open or write,
            // the remaining iterations send nothing.
            SerialPort port2 = OpenPort(port, 19200, out result);
            for (int i = 0; i < numberOfRepetitions; i++)
            {
                if (result == RequestError.Ok)
                {
                    WriteToPort(port2, "boot\r\nreset\r\n", out result);
                    Thread.Sleep(delay);
                }
            }
            ClosePort(port2);
        }

        // Bootloader
        public static UARTDevDescr SearchBinary(DevFamily family,
                                                string port)
        {
            // Queries the bootloader over binary frames at 921600 baud. The ping result is
            // discarded, because the flag is overwritten by ReadDeviceInfo. The type comes from
            // the first info byte, and both uid and version are read from reversed 4-byte
            // payloads. The descriptor is marked non-regular, and the same family filter as in
            // Search applies.
            uint uid = 0U;
            DevTypes dev_type = DevTypes.Unknown;
            FlashVer ver = new FlashVer(0U);
            bool flag = false;
            PingBootloader(port, out flag);
            byte[] info = ReadDeviceInfo(port, out flag);
            if (flag && info.Length >= 4)
            {
                dev_type = (DevTypes)info[0];
                Array.Reverse(info);
                uid = Convertor.ToUInt32(info, 0);
                byte[] pkt = ReadFirmwareVersion(port, out flag);
                if (flag && pkt.Length >= 4)
                {
                    Array.Reverse(pkt);
                    ver = new FlashVer(Convertor.ToUInt32(pkt, 0));
                }
            }
            UARTDevDescr dev = new UARTDevDescr(dev_type,
                                                DevMediaType.UART,
                                                ver,
                                                uid,
                                                false,
                                                port,
                                                true);
            if (dev.Type == DevTypes.Unknown)
                return null;
            if (dev.Family == family
                || family == DevFamily.Any
                || dev.Type == DevTypes.UnsupportedDevice)
            {
                return dev;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// One complete binary exchange: open at 921600 baud, write, wait 100 ms, read one burst
        /// with a 1000 ms wait for the first byte, close. Returns an empty array if opening or
        /// writing fails.
        /// </summary>
        private static byte[] Request(string port_name,
                                      byte[] frame,
                                      out RequestError aj)
        {
            aj = RequestError.Ok;
            byte[] result = new byte[0];
            SerialPort port = OpenPort(port_name, 921600, out aj);
            if (aj == RequestError.Ok)
            {
                WriteToPort(port,
                            frame,
                            out aj);
                Thread.Sleep(100);
                if (aj == RequestError.Ok)
                {
                    result = ReadBytesFromPort(port,
                                               1000,
                                               out aj);
                }
            }
            ClosePort(port);
            return result;
        }

        /// <summary>
        /// Returns the 4 bytes that follow the command byte of a ReadVer reply, in wire order. s is
        /// true only when the reply is longer than the header and passes the CRC check.
        /// </summary>
        private static byte[] ReadFirmwareVersion(string port_name,
                                                  out bool s)
        {
            byte[] buffer = new byte[0];
            s = false;
            RequestError err = RequestError.Ok;
            byte[] resp = Request(port_name, BuildFrame(FrameCommand.ReadVer), out err);
            if (err != RequestError.Ok || resp.Length <= headerSize)
                return buffer;
            // The check runs from the length byte over as many bytes as that byte states, trailing
            // CRC included. A zero result is taken as a valid frame.
            if (crc.CalcCRCITT(resp, lengthOffset, resp[lengthOffset]) != 0)
                return buffer;
            buffer = new byte[4];
            Array.Copy(resp, commandOffset + 1, buffer, 0, 4);
            s = true;
            return buffer;
        }

        /// <summary>
        /// Same reply handling as ReadFirmwareVersion, but for a ReadInfo request. The first
        /// payload byte is later used as the device type.
        /// </summary>
        private static byte[] ReadDeviceInfo(string port_name,
                                             out bool s)
        {
            s = false;
            byte[] buffer = new byte[0];
            RequestError err = RequestError.Ok;
            byte[] resp = Request(port_name, BuildFrame(FrameCommand.ReadInfo), out err);
            if (err != RequestError.Ok || resp.Length <= headerSize)
                return buffer;
            if (crc.CalcCRCITT(resp, lengthOffset, resp[lengthOffset]) != 0)
                return buffer;
            buffer = new byte[4];
            Array.Copy(resp, commandOffset + 1, buffer, 0, 4);
            s = true;
            return buffer;
        }

        /// <summary>
        /// Sends a Ping frame with parameter 16 and value 0. Success requires a CRC-valid reply
        /// that is byte-for-byte identical to the sent frame, i.e. an exact echo.
        /// </summary>
        private static void PingBootloader(string port_name,
                                           out bool s)
        {
            s = false;
            RequestError aj = RequestError.Ok;
            byte[] frame = BuildFrame(FrameCommand.Ping, 16, 0);

            byte[] pkt = Request(port_name, frame, out aj);
            if (aj != RequestError.Ok || pkt.Length <= headerSize)
                return;
            if (crc.CalcCRCITT(pkt, lengthOffset, pkt[lengthOffset]) != 0)
                return;
            if (pkt.SequenceEqual(frame))
            {
                s = true;
            }
        }


        // Bootloader
        private static byte[] BuildFrame(FrameCommand o,
                                         byte? s = null,
                                         ushort? aj = null)
        {
            byte[] ak;
            if (s.HasValue)
            {
                if (aj.HasValue)
                {
                    ak = new byte[headerSize + lengthSize + commandSize + paramSize + valueSize + crcSize];
                    ak[lengthOffset] = (byte)(ak.Length - headerSize);
                    ak[commandOffset] = (byte)o;
                    ak[paramOffset] = s.Value;
                    // The value is stored high byte first, e.g. 0x1234 gives 0x12 then 0x34.
                    ak[valueOffset] = (byte)(aj.Value >> 8);
                    ak[valueOffset + 1] = (byte)aj.Value;
                }
                else
                {
                    ak = new byte[headerSize + lengthSize + commandSize + paramSize + crcSize];
                    ak[lengthOffset] = (byte)(ak.Length - headerSize);
                    ak[commandOffset] = (byte)o;
                    ak[paramOffset] = s.Value;
                }
            }
            else
            {
                ak = new byte[headerSize + lengthSize + commandSize + crcSize];
                ak[lengthOffset] = (byte)(ak.Length - headerSize);
                ak[commandOffset] = (byte)o;
            }

            // The header is copied in after the body fields are set. It lies outside the CRC range
            // below.
            frameHeader.CopyTo(ak, headerOffset);

            // The CRC covers the bytes from the length byte up to, but not including, the CRC
            // itself. It is stored high byte first in the last two bytes.
            ulong al = crc.crctablefast(ak, lengthOffset, ak.Length - headerSize - crcSize);
            ak[ak.Length - 2] = (byte)(al >> 8);
            ak[ak.Length - 1] = (byte)al;

            return ak;
        }

        /// <summary>
        /// Передает устройству бинарную команду перехода в загрузчик
        /// </summary>
        public static void SendBinaryBootloaderCommand(string port,
                                                       int numberOfRepetitions = 1,
                                                       int delay = 0)
        {
            // The ping result is ignored. Each repetition is a full Request, opening and closing
            // the port, and its reply and error are discarded.
            bool flag;
            PingBootloader(port, out flag);
            for (int i = 0; i < numberOfRepetitions; i++)
            {
                RequestError result;
                Request(port, BuildFrame(FrameCommand.Erase_flash_n_bootgen), out result);
                Thread.Sleep(delay);
            }
        }


        /// <summary>
        /// Sets ReadWrite for a null port or for any exception from Write. A port whose open failed
        /// is still non-null, so the write throws and is reported here.
        /// </summary>
        protected static void WriteToPort(SerialPort port,
                                          byte[] data,
                                          out RequestError err)
        {
            if (port != null)
            {
                err = RequestError.Ok;
                try
                {
                    port.Write(data,
                               0,
                               data.Length);
                    return;
                }
                catch
                {
                    err = RequestError.ReadWrite;
                    return;
                }
            }
            err = RequestError.ReadWrite;
        }
        

        // AsciiBoot
        protected static void WriteToPort(SerialPort port,
                                          string data,
                                          out RequestError err)
        {
            if (port != null)
            {
                err = RequestError.Ok;
                try
                {
                    port.Write(data);
                    return;
                }
                catch
                {
                    err = RequestError.ReadWrite;
                    return;
                }
            }
            err = RequestError.ReadWrite;
        }

        
        // Common
        protected static void ClosePort(SerialPort port)
        {
            try
            {
                if (port != null
                    && port.IsOpen)
                {
                    port.Close();
                }
            }
            catch { }
        }


        #region Serial read / write

        // Common (это основной способ открыть com-порт)
        protected static SerialPort OpenPort(string port_name,
                                            int boundrate,
                                            out RequestError err)
        {
            // 8 data bits, no parity, one stop bit and no handshake. The default read timeout of
            // 500 ms is replaced by the read helpers.
            err = RequestError.Ok;
            var port = new SerialPort(port_name,
                                   boundrate,
                                   Parity.None,
                                   8,
                                   StopBits.One);
            port.Handshake = Handshake.None;
            port.ReadTimeout = 500;
            port.WriteTimeout = 1000;
            try
            {
                port.Open();
            }
            catch
            {
                // Any failure to open is reported as Busy, but the unopened port is still
                // returned. Callers must check err rather than the return value.
                err = RequestError.Busy;
            }
            return port;
        }

        /// <summary>
        /// Waits up to read_timeout for the first byte. Then one Read call, with a 20 ms timeout,
        /// takes whatever else is buffered, up to 1024 bytes in total. A timeout is not an error:
        /// no first byte gives an empty array with Ok. Other exceptions set ReadWrite but still
        /// return the bytes gathered.
        /// </summary>
        protected static byte[] ReadBytesFromPort(SerialPort port,
                                                  int read_timeout,
                                                  out RequestError err)
        {
            if (port == null)
            {
                err = RequestError.ReadWrite;
                return new byte[0];
            }

            err = RequestError.Ok;
            byte[] buffer = new byte[1024];
            int count = 0;

            try
            {
                port.ReadTimeout = read_timeout;
                buffer[count] = (byte)port.ReadByte();
                count++;
                port.ReadTimeout = 20;

                count += port.Read(buffer,
                                   count,
                                   buffer.Length - count);
            }
            catch (TimeoutException)
            { }
            catch
            {
                err = RequestError.ReadWrite;
            }

            byte[] array = new byte[count];
            Array.Copy(buffer,
                       array,
                       count);
            return array;
        }

        // Ascii
        protected static char[] ReadCharsFromPort(SerialPort port,
                                                  int read_timeout,
                                                  out RequestError err)
        {
            if (port == null)
            {
                err = RequestError.ReadWrite;
                return new char[0];
            }
            err = RequestError.Ok;
            char[] buffer = new char[1024];
            int count = 0;
            try
            {
                port.ReadTimeout = read_timeout;
                buffer[count] = (char)port.ReadChar();
                count++;
                port.ReadTimeout = 20;
                count += port.Read(buffer,
                                   count,
                                   buffer.Length - count);
            }
            catch (TimeoutException)
            { }
            catch
            {
                err = RequestError.ReadWrite;
            }
            char[] temp = new char[count];
            Array.Copy(buffer,
                       temp,
                       count);
            return temp;
        }

        // Ascii
        protected static byte[] StringToByteArray(string hex)
        {
            int l = hex.Length;
            byte[] array = new byte[l / 2];
            int i = 0;
            while (i < l)
            {
                array[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                i += 2;
            }
            return array;
        }
        #endregion
    }
}
