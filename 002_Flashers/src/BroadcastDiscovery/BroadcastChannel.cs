/*
 * Broadcasts raw packets over UDP to port 5002 and collects replies through the DeviceBase channel
 * interface. The constructor binds a UdpClient to the interface address of an IPDevDescr and
 * creates a packet checker. Receive calls guts in short read slices until the caller's overall
 * timeout has passed. guts turns socket errors and unaccepted datagrams into CommTimeoutException,
 * so Receive keeps waiting; any other CommException surfaces as FlasherException.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Timers;

using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Flashers;
using System.Diagnostics;
using DevicePackets;
using Errors;
using Transport;

namespace BroadcastDiscovery
{
    class BroadcastChannel : DeviceBase
    {
        object Socket;
        object parser;

        public BroadcastChannel(DevDescr devdescr)
        {
            IPDevDescr ipdevdescr = devdescr as IPDevDescr;

            // Debug.Assert is compiled out of release builds, so there a descriptor that is not an
            // IPDevDescr fails on the next line when Interface is read.
            System.Diagnostics.Debug.Assert(ipdevdescr != null);
            
             /* create a UDP socket */
            Socket = new UdpClient(new IPEndPoint(ipdevdescr.Interface, 0));
            
            parser = new DevicePacketChecker(devdescr); /* instantiate packet parser */
        }

        public override bool Open()
        {
            return true;
        }

        public override void Close()
        {
        }

        public override void Send(byte[] data)
        {
            /* broadcast raw data */
            IPEndPoint remote_endpoint = new IPEndPoint(DiscoveryUDP.BroadcastAddress, 5002);

            ((UdpClient)Socket).Send(data, data.Length, remote_endpoint);
        }

        public override byte[] Receive(int timeout)
        {
            // Each socket read waits at most 150 ms: a timeout of 1000 gives repeated 150 ms reads
            // until the deadline, while a timeout of 50 reads for 50 ms.
            int read_timeout = Math.Min(timeout, 150);

            DateTime t = DateTime.Now.AddMilliseconds(timeout);

            do
            {
                byte[] ret = null;
                try
                {
                    ret = guts(read_timeout);
                    if (ret != null)
                        return ret;
                }
                catch (CommTimeoutException e)
                {
                    // continue jumps to the while test, so retries happen only until the deadline.
                    continue;
                }
                catch (CommException e)
                {
                    throw new FlasherException(e.ToString());
                }
            } while (DateTime.Now.Ticks < t.Ticks);
            
            // Reached when the deadline passes without any accepted packet.
            throw new FlasherFailure();
        }

        private byte[] guts(int timeout)
        {
            try
            {
                /* set read timeout */
                ((UdpClient)Socket).Client.ReceiveTimeout = timeout;

                /* wait for response with timeout */
                IPEndPoint receive_endpoint = new IPEndPoint(IPAddress.Any, 5002);
                // Accepts a datagram from any sender; a null from the parser means the datagram
                // was rejected, and it is treated like a timeout so Receive reads again.
                object ret = ((IPacketChecker)parser).parse(((UdpClient)Socket).Receive(ref receive_endpoint));

                if (ret == null)
                    throw new CommTimeoutException();
                else
                    return (byte[])ret;
            }
            catch (SocketException)
            {
                // Every SocketException, including the read timeout, is reported as a timeout.
                throw new CommTimeoutException();
            }
        }
    }
}
