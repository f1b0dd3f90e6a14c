/*
 * Probes a serial port for a device that answers an ASCII query, and builds a UARTDevDescr from
 * the reply. Search clears the shared _Lines array, then ReadDeviceData fills it from a "*TN\r"
 * request. CheckDeviceData reports which marker lines are present, and GetDeviceId and
 * GetFirmwareVersion parse those lines. A single ProbeFlags value is passed along and updated by
 * each step. IsDeviceResponding is a separate open, write and read check that does not use _Lines.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ZennoRix.Tools;

namespace ZennoRix.Devices
{
    public partial class DiscoveryPLC : DiscoveryUART
    {
        /// <summary>
        /// Written by ReadDeviceData and read back by Search; reset at the start of each Search so
        /// a failed read leaves it empty rather than holding earlier lines.
        /// </summary>
        private static string[] _Lines;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UARTDevDescr Search(DevFamily family, string a_port_name)
        {
            FlashVer l_btmon_ver;
            UInt32 l_btmon_vid_pid;
            ProbeFlags l_errors;
            int l_dev_type;

            l_btmon_ver = new FlashVer(0x0000);
            l_btmon_vid_pid = 0;
            _Lines = new string[0];

            // ReadDeviceData can only set DEVICE_INFO_NOT_READ, so that is the flag that stops the
            // search here.
            l_errors = ReadDeviceData(a_port_name);
            if (l_errors.HasFlag(ProbeFlags.COM_FAILED)
                || l_errors.HasFlag(ProbeFlags.INACCESSIBLE)
                || l_errors.HasFlag(ProbeFlags.DEVICE_INFO_NOT_READ)
                || l_errors.HasFlag(ProbeFlags.OPEN_FAILED))
            {
                return null;
            }

            // The flags are replaced here, not combined with the read result.
            l_errors = CheckDeviceData(_Lines);
            if (l_errors.HasFlag(ProbeFlags.DEVICE_ID_FOUND))
            {
                // Passed by ref, so GetDeviceId can clear DEVICE_ID_FOUND when the line cannot be
                // parsed.
                l_btmon_vid_pid = GetDeviceId(_Lines, ref l_errors);
            }

            if (l_errors.HasFlag(ProbeFlags.FLASH_VER_FOUND))
            {
                l_btmon_ver = GetFirmwareVersion(_Lines, ref l_errors);
            }

            // With id 0x12345678 on a little-endian machine the bytes are 78 56 34 12, so the last
            // byte gives type 0x12. When no id was parsed the value stays 0 and the type is 0.
            byte[] l_btmon_id = BitConverter.GetBytes(l_btmon_vid_pid);

            if (l_btmon_id.Length == 4)
            {
                l_dev_type = l_btmon_id[l_btmon_id.Length - 1];
            }
            else
            {
                l_dev_type = 0;
            }

            return new UARTDevDescr((DevTypes) l_dev_type, DevMediaType.UART, l_btmon_ver, l_btmon_vid_pid, false, a_port_name, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ProbeFlags ReadDeviceData(string a_port_name)
        {
            ProbeFlags l_flags = ProbeFlags.NONE;
            RequestError l_error = RequestError.Ok;
            string l_reply;

            l_reply = DiscoveryUART.SyncASCIIRequest(a_port_name, 19200, 500, "*TN\r", out l_error);
            if (l_error != RequestError.Ok)
            {
                l_flags |= ProbeFlags.DEVICE_INFO_NOT_READ;
            }
            else if (String.IsNullOrEmpty(l_reply))
            {
                l_flags |= ProbeFlags.DEVICE_INFO_NOT_READ;
            }
            else
            {
                // Splits on Environment.NewLine and drops empty entries.
                _Lines = l_reply.Split(new string[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
            }

            return l_flags;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ProbeFlags CheckDeviceData(string[] a_lines)
        {
            ProbeFlags l_flags = ProbeFlags.NONE;

            try
            {
                // Reassigning the parameter filters only the local copy; the caller's array keeps
                // its whitespace lines.
                a_lines = (from line in a_lines where !string.IsNullOrWhiteSpace(line) select line).ToArray();

                if (a_lines != null && a_lines.Length != 0)
                {
                    // Any "BTLoad helper" line also starts with "BTLoad", so FLASH_VER_FOUND never
                    // appears without DEVICE_ID_FOUND here.
                    if ((from line in a_lines where line.StartsWith("BTLoad") select line).Any())
                    {
                        l_flags |= ProbeFlags.DEVICE_ID_FOUND;
                    }

                    if ((from line in a_lines where line.StartsWith("BTLoad helper") select line).Any())
                    {
                        l_flags |= ProbeFlags.FLASH_VER_FOUND;
                    }
                }
            }
            catch (Exception)
            {
                // A null array makes the query throw, which lands here.
                l_flags |= ProbeFlags.EXCEPTION_THROWN;
            }

            return l_flags;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsDeviceResponding(string a_port_name, out ProbeFlags s)
        {
            bool l_detected = false;
            SerialPort l_port = null;
            RequestError l_error = RequestError.Ok;

            s = ProbeFlags.NONE;

            try
            {
                l_port = DiscoveryUART.OpenPort(a_port_name, 19200, out l_error);

                // On Busy it returns early, but the finally block still passes the result of
                // OpenPort to ClosePort.
                if (l_error == RequestError.Busy)
                {
                    s = s | ProbeFlags.INACCESSIBLE;
                    return l_detected;
                }

                DiscoveryUART.WriteToPort(l_port, "*TR\r", out l_error);
                if (l_error != RequestError.Ok)
                {
                    s = s | ProbeFlags.INACCESSIBLE;
                }

                // Gives the device time to answer before the read begins.
                Thread.Sleep(150);

                char[] l_reply = DiscoveryUART.ReadCharsFromPort(l_port, 500, out l_error);
                if (l_error == RequestError.Ok)
                {
                    if (l_reply != null && l_reply.Length != 0)
                    {
                        // Only the exact three-character reply counts as a match.
                        if (new string(l_reply).Equals("R\r\n"))
                        {
                            l_detected = true;
                            // Assignment rather than OR, so an INACCESSIBLE flag from a failed
                            // write is dropped on success.
                            s = ProbeFlags.DEVICE_DETECTED;
                        }
                        else
                        {
                            s |= ProbeFlags.WRONG_RESPONSE;
                        }
                    }
                    else
                    {
                        s |= ProbeFlags.COM_FAILED;
                    }
                }
                else
                {
                    s |= ProbeFlags.COM_FAILED;
                }
            }
            catch (Exception)
            {
                // The exception is kept only in the local l_error, so the caller gets false with
                // whatever flags were set before it.
                l_error = RequestError.ExceptionThrown;
            }
            finally
            {
                DiscoveryUART.ClosePort(l_port);
            }

            return l_detected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint GetDeviceId(string[] a_lines, ref ProbeFlags s)
        {
            byte[] l_bytes;
            string l_text;

            if (a_lines == null || a_lines.Length == 0)
            {
                s &= ~ProbeFlags.DEVICE_ID_FOUND;
                return 0;
            }

            // Uses Contains rather than StartsWith, so it can pick a different line than
            // CheckDeviceData did. First throws if no line matches. Substring assumes the line
            // begins with "BTLoad"; for example, "BTLoad12345678" leaves "12345678".
            l_text = a_lines.First(line => line.Contains("BTLoad")).Substring("BTLoad".Length).Replace("BTLoad FLASH version: ", string.Empty);

            if (String.IsNullOrEmpty(l_text))
            {
                s &= ~ProbeFlags.DEVICE_ID_FOUND;
                return 0;
            }

            l_bytes = DiscoveryUART.StringToByteArray(l_text);
            // Reversal moves the first converted byte to the end, which BitConverter reads as the
            // high byte on little-endian machines: bytes 12 34 56 78 become 0x12345678.
            Array.Reverse(l_bytes);

            // Anything other than exactly four bytes is rejected and returns 0.
            if (l_bytes.Length != 4)
            {
                s &= ~ProbeFlags.DEVICE_ID_FOUND;
                return 0;
            }

            s |= ProbeFlags.DEVICE_ID_FOUND;

            return BitConverter.ToUInt32(l_bytes, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FlashVer GetFirmwareVersion(string[] a_lines, ref ProbeFlags s)
        {
            FlashVer l_ver = new FlashVer(0x0000);
            string l_text;

            if (a_lines == null || a_lines.Length == 0)
            {
                s &= ~ProbeFlags.FLASH_VER_FOUND;
                return l_ver;
            }

            // Same extraction as GetDeviceId but on the first "BTLoad helper" line. The remaining
            // text goes to FlashVer's string constructor.
            l_text = a_lines.First(line => line.Contains("BTLoad helper")).Substring("BTLoad helper".Length).Replace("BTLoad FLASH version: ", string.Empty);

            if (String.IsNullOrEmpty(l_text))
            {
                s &= ~ProbeFlags.FLASH_VER_FOUND;
                return l_ver;
            }

            // Replaces every flag the caller had, including DEVICE_ID_FOUND, with just these two.
            s = ProbeFlags.FLASH_VER_FOUND | ProbeFlags.FLASH_VER_READ;

            return new FlashVer(l_text);
        }
    }
}
