/*
 * Wraps a serial port as a flasher device transport. The constructor sets up the port from a UART
 * descriptor, Open must succeed before Send or Receive use it, and Close releases it. Send writes
 * bytes as given. Receive gathers a reply byte by byte, treats a 150 ms silence after the first
 * byte as the end of the packet, and returns the packet checker's non-null result.
 */
namespace SerialTransport
{
    using ZennoRix.Flashers;
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal partial class SerialPortTransport : ocXKu2knliNBsGjp0T.DeviceBase
    {
        private SerialPort port;
        /// <summary>
        /// Set to the port's underlying stream only after Open succeeds.
        /// </summary>
        private Stream stream;
        private ZennoRix.Communication.IPacketChecker packetChecker;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SerialPortTransport(ZennoRix.Devices.DevDescr descriptor)
        {
            InitializeBase(this);
            ZennoRix.Devices.UARTDevDescr descr = descriptor as ZennoRix.Devices.UARTDevDescr;
            this.port = new SerialPort(descr.PortName);
            this.port.NewLine = (string) Resources.ResourceStrings.GetString(984);
            this.port.Encoding = Encoding.Default;
            // 0xe100 is 57600 baud.
            this.port.BaudRate = 0xe100;
            this.packetChecker = new PacketChecking.PacketChecker(descriptor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Open()
        {
            try
            {
                this.port.Open();
            }
            catch
            {
                return false;
            }
            this.stream = this.port.BaseStream;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
            this.port.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Send(byte[] data)
        {
            this.port.Write(data, 0, data.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] Receive(int timeout)
        {
            // The caller's timeout covers only the wait for the first byte, so a slow start to the
            // reply is allowed.
            this.port.ReadTimeout = timeout;
            // A buffer filled to all 1000 bytes without a pause is parsed whole after the loop.
            int size = 1000;
            int count = 0;
            byte[] buffer = new byte[size];
            try
            {
                buffer[count] = this.ReadNextByte();
                count++;
            }
            catch
            {
                // If no first byte arrives within the timeout, or the read fails in any other way,
                // the result is FlasherFailure.
                throw new Errors.FlasherFailure();
            }
            // After the first byte, the gap between bytes is held to 150 ms, and that timeout
            // marks the packet end. The next call resets ReadTimeout before it reads.
            this.port.ReadTimeout = 150;
            try
            {
                for (; count < size; count++)
                {
                    buffer[count] = this.ReadNextByte();
                }
            }
            catch (TimeoutException)
            {
                // For a 12-byte reply, the 13th read times out, count is 12, and only those 12
                // bytes go to the checker.
                byte[] packet = new byte[count];
                Array.Copy(buffer, packet, count);
                object parsed = this.packetChecker.parse(packet);
                // A null from the checker means the bytes are not an acceptable packet.
                if (parsed == null)
                {
                    throw new Errors.FlasherFailure();
                }
                return (byte[]) parsed;
            }
            catch
            {
                throw new Errors.FlasherFailure();
            }
            // This is reached only when 1000 bytes arrived with no 150 ms gap.
            object full = this.packetChecker.parse(buffer);
            if (full == null)
            {
                throw new Errors.FlasherFailure();
            }
            return (byte[]) full;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte ReadNextByte()
        {
            // A TimeoutException from ReadByte propagates unchanged, because Receive uses it to
            // detect the packet end.
            return (byte) this.port.ReadByte();
        }
    }
}
