/*
 * Reads the current time from an NTP server over UDP and converts the server's transmit timestamp
 * into local time. It falls back to the local clock when the name lookup or the exchange fails.
 * GetNtpAdress only returns a fixed list of server names, and GetNetworkTime does not use it; it
 * always queries one hard-coded server.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

#endregion

namespace CircuitDesignPresentor.Network
{
    public static class NTPClient
    {
        #region METHODS

        public static List<string> GetNtpAdress()
        {
            return new List<string>()
            {
                "time.windows.com",
                "203.0.113.10",
                "time.nist.gov",
                "time.google.com",
                "time.bora.net",
                "time.nuri.net"
            };
        }

        public static DateTime GetNetworkTime()
        {
            const string ntpServer = "time.windows.com";
            // The same 48-byte buffer serves as the request and is then overwritten by the reply.
            var ntpData = new byte[48];
            ntpData[0] = 0x1B;
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostEntry(ntpServer).AddressList;
            }
            catch (SocketException)
            {
                // Name resolution failed; the local clock is returned instead of network time.
                return DateTime.Now;
            }
            var address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
            var ipEndPoint = new IPEndPoint(address, 123);
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                try
                {
                    socket.Connect(ipEndPoint);
                    // If no reply arrives within 3000 ms, Receive throws a SocketException, which
                    // is caught below and yields local time.
                    socket.ReceiveTimeout = 3000;

                    socket.Send(ntpData);
                    socket.Receive(ntpData);
                    socket.Close();

                }
                catch (SocketException)
                {
                    return DateTime.Now;
                }
            }

            // Bytes 40 to 47 of the reply hold the transmit timestamp: whole seconds since 1900,
            // followed by a 32-bit binary fraction, both big-endian.
            ulong intPart = BitConverter.ToUInt32(ntpData, 40);
            ulong fractPart = BitConverter.ToUInt32(ntpData, 44);


            intPart = SwapEndianness(intPart);
            fractPart = SwapEndianness(fractPart);

            // The fraction is turned into milliseconds by dividing by 2^32; for example, a
            // fraction of 0x80000000 adds 500 ms.
            var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

            var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

            return networkDateTime.ToLocalTime();


        }

        private static uint SwapEndianness(ulong x)
        {
            // Reverses the byte order of the low 32 bits, e.g. 0x11223344 becomes 0x44332211,
            // which undoes BitConverter's little-endian read of a big-endian field on a
            // little-endian machine.
            return (uint)(((x & 0x000000ff) << 24) + ((x & 0x0000ff00) << 8) + ((x & 0x00ff0000) >> 8) + ((x & 0xff000000) >> 24));
        }

        #endregion
    }
}
