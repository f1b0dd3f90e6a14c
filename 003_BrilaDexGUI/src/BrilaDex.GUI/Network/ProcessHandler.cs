/*
 * Finds servers on the local network by sending a fixed four-byte UDP request from every local
 * IPv4 address and collecting the replies. Sending and reading are separate passes: each socket
 * sends once, the method sleeps briefly, and then it drains whatever replies have queued on each
 * non-blocking socket. A reply is kept only if its bytes sum to zero modulo 256 and it starts with
 * the request bytes. Each '^'-separated entry in a reply's text becomes one ServerInstance.
 */
using StringProtection;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace BrilaDex.GUI.Network
{
    public static class DiscoveryServers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ServerInstance> Search()
        {
            // Sent as the request body and also compared with the first four bytes of every reply,
            // so a reply must echo it to be accepted.
            byte[] bytes = new byte[] { 198, 83, 250, 71 };
            List<IPAddress> list = new List<IPAddress>();
            NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD4E0) + allNetworkInterfaces.Count<NetworkInterface>().ToString(), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
            foreach (NetworkInterface interface2 in allNetworkInterfaces)
            {
                PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD53C), interface2.Description, interface2.NetworkInterfaceType), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                // Only Wi-Fi and Ethernet adapters are scanned, and only their IPv4 addresses are
                // kept, each address once even if two adapters report it.
                if ((interface2.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) || (interface2.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                {
                    foreach (UnicastIPAddressInformation information in interface2.GetIPProperties().UnicastAddresses)
                    {
                        PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD5A8), information.Address, information.Address.AddressFamily), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                        if (information.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD5E4), information.Address), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                            if (!list.Contains(information.Address))
                            {
                                PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD618), information.Address), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                                list.Add(information.Address);
                            }
                        }
                    }
                }
            }
            // Loopback is always added so a server on this machine is found even when no adapter
            // qualifies.
            if (!list.Contains(IPAddress.Loopback))
            {
                list.Add(IPAddress.Loopback);
            }
            // A slot is left null when its bind fails, and the index is not advanced, so the next
            // address reuses that slot; any trailing slots stay null and are skipped in the read
            // pass.
            Socket[] socketArray = new Socket[list.Count];
            int index = 0;
            foreach (IPAddress address in list)
            {
                PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD646), address), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                socketArray[index] = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                IPEndPoint localEP = new IPEndPoint(address, 0);
                PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD686), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                try
                {
                    PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD6BE), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                    socketArray[index].Bind(localEP);
                }
                catch (Exception exception)
                {
                    PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Error, StringDecryptor.Decrypt(0xD518));
                    socketArray[index].Close();
                    socketArray[index] = null;
                    continue;
                }
                socketArray[index].EnableBroadcast = true;
                // Non-blocking mode lets the read loop below stop as soon as no datagram is
                // waiting instead of hanging.
                socketArray[index].Blocking = false;
                PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD6E2), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                // Loopback sockets send to loopback; every other socket sends to the
                // DiscoveryAddress app setting, or PMConstants.LocalhostIpAddress when that
                // setting is absent. The parse sits outside the try, so an unparsable setting
                // throws out of Search.
                IPAddress address2 = address.Equals(IPAddress.Loopback) ? IPAddress.Loopback : IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["DiscoveryAddress"] ?? PMConstants.LocalhostIpAddress);
                socketArray[index].SendTo(bytes, new IPEndPoint(address2, 0x1391));
                index++;
            }
            // Fixed 500 ms wait so that replies can arrive before the non-blocking reads begin.
            Thread.Sleep(500);
            List<ServerInstance> list2 = new List<ServerInstance>();
            byte[] buffer2 = new byte[0xbb8];
            foreach (Socket socket in socketArray)
            {
                if (socket != null)
                {
                    try
                    {
                        EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0x1391);
                        PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD702), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                        int num2;
                        // Reads until a zero-length datagram arrives or, more commonly, until
                        // ReceiveFrom throws because nothing is queued; remoteEP is overwritten
                        // with each sender's address.
                        while ((num2 = socket.ReceiveFrom(buffer2, ref remoteEP)) != 0)
                        {
                            PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD734), num2), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                            // At least six bytes are needed, since the text payload starts at
                            // offset 5 and the header is checked at offsets 0 to 3.
                            if (num2 > 5)
                            {
                                byte num3 = 0;
                                for (int j = 0; j < num2; j++)
                                {
                                    // Byte arithmetic wraps, so this is the sum modulo 256; for
                                    // example, a reply of bytes 10, 20 and 226 totals 256, giving
                                    // 0, which passes.
                                    num3 = (byte)(num3 + buffer2[j]);
                                }
                                if ((num3 == 0) && (BitConverter.ToUInt32(bytes, 0) == BitConverter.ToUInt32(buffer2, 0)))
                                {
                                    // The byte at offset 4 is not part of the text; everything
                                    // after it is decoded as UTF-8 and split on '^'.
                                    string[] strArray = Encoding.UTF8.GetString(buffer2, 5, num2 - 5).Split(new char[] { '^' });
                                    if (strArray.Length != 0)
                                    {
                                        foreach (string str in strArray)
                                        {
                                            PMExceptionHandler.LogMessage(string.Format(StringDecryptor.Decrypt(0xD758), str), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                                            ServerInstance item = new ServerInstance();
                                            IPAddress address3 = ((IPEndPoint)remoteEP).Address;
                                            // A reply from one of this machine's own addresses is
                                            // recorded as loopback with the local host name, so
                                            // the same local server does not show up once per
                                            // adapter.
                                            if (list.Contains(address3))
                                            {
                                                PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD7B4), PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                                                address3 = IPAddress.Loopback;
                                                item.DnsName = PMConstants.LocalhostName;
                                            }
                                            item.IpAddress = address3.ToString();
                                            item.Descriptor = str;
                                            // Duplicate checking relies on ServerInstance's own
                                            // equality.
                                            if (!list2.Contains(item))
                                            {
                                                PMExceptionHandler.LogMessage(StringDecryptor.Decrypt(0xD7F8) + item.Descriptor, PMExceptionHandler.Level.Info, StringDecryptor.Decrypt(0xD518));
                                                list2.Add(item);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    catch (Exception exception2)
                    {
                        SocketException exception3 = exception2 as SocketException;
                        if (exception3 != null)
                        {
                            // Socket errors with these two codes are dropped without logging;
                            // other socket errors, and any non-socket exception, are logged.
                            // Either way, reading moves on to the next socket.
                            if (!exception3.ErrorCode.Equals(0x2733) && !exception3.ErrorCode.Equals(0x2746))
                            {
                                PMExceptionHandler.Log(exception2, PMExceptionHandler.Level.Error, StringDecryptor.Decrypt(0xD518));
                            }
                            continue;
                        }
                        PMExceptionHandler.Log(exception2, PMExceptionHandler.Level.Error, StringDecryptor.Decrypt(0xD518));
                        continue;
                    }
                    finally
                    {
                        // Runs after either the normal end or an exception, so every socket that
                        // was bound successfully is closed before the method returns.
                        socket.Close();
                    }
                }
            }
            return list2;
        }
    }
}
