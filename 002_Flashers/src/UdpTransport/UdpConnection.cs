/*
 * Wraps a CommUDP connection to one IP address on port 5002 behind the DeviceBase channel
 * interface. Receive sets the read timeout, then makes a single read. Null data or a timeout
 * becomes FlasherFailure, and any other CommException becomes FlasherException.
 */
using System.Net;
using System.Net.Sockets;

using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Flashers;
using Errors;
using Transport;

namespace UdpTransport
{
    class UdpConnection : DeviceBase
    {
        object Comm;
        System.Net.IPAddress ip;
        
        public UdpConnection(System.Net.IPAddress ip)
        {
            Comm = new CommUDP();
            this.ip = ip;
        }
        
        public override bool Open()
        {
            return ((CommUDP) Comm).open(ip.ToString(), 5002);
        }

        public override void Close()
        {
            ((CommUDP) Comm).close();
        }

        public override void Send(byte[] data)
        {
            ((CommUDP) Comm).send(data);
        }

        public override byte[] Receive(int timeout)
        {
            ((CommUDP) Comm).read_timeout = timeout;
            try
            {
                byte[] ret = ((CommUDP)Comm).read();
                if (ret != null)
                    return ret;
                else
                    throw new FlasherFailure();
            }
            catch (CommTimeoutException e)
            {
                // Unlike BroadcastChannel, a timeout is not retried; one read decides the result.
                throw new FlasherFailure();
            }
            catch (CommException e)
            {
                throw new FlasherException(e.ToString());
            }
        }
    }
}
