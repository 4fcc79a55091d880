using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    // timeZone은 로컬 컴퓨터의 설정이므로 utc로 받아오는게 맞고, 이해도 쉬움
    public static class NTPClient
    {
        /// <summary>
        /// Returns the time server host names and addresses in a fixed order.
        /// </summary>
        public static List<string> GetNtpAdress()
        {
            var lst = new List<string>();
            lst.Add("time.windows.com");
            lst.Add("203.0.113.10");
            lst.Add("time.nist.gov");
            lst.Add("time.google.com");
            lst.Add("time.bora.net");
            lst.Add("time.nuri.net");

            return lst;
        }

        /// <summary>
        /// Asks one NTP server for the time over UDP port 123 and returns it as local time.
        /// </summary>
        public static DateTime GetNetworkTime()
        {
            //default Windows time server
            const string ntpServer = "time.windows.com";

            // NTP message size (RFC 2030)
            var ntpData = new byte[48];

            //Setting the Leap Indicator, Version Number and Mode values
            ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)
            // Only one resolved address is tried, the first IPv4 one if any, with no fallback to
            // the other servers.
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

            //The UDP port number assigned to NTP is 123
            var address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
            var ipEndPoint = new IPEndPoint(address, 123);

            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                try
                {
                    // Connecting a UDP socket only fixes the peer. No packet is exchanged until
                    // Send.
                    socket.Connect(ipEndPoint);

                    //Stops code hang if NTP is blocked
                    socket.ReceiveTimeout = 3000;

                    socket.Send(ntpData);
                    socket.Receive(ntpData);
                    socket.Close();

                }
                catch (SocketException)
                {
                    // If the socket fails or times out, the local clock is returned, so callers
                    // cannot tell server time from local time.
                    return DateTime.Now;
                }
            }

            //Offset to get to the "Transmit Timestamp" field (time at which the reply 
            //departed the server for the client, in 64-bit timestamp format."
            const byte serverReplyTime = 40;

            //Get the seconds part
            ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

            //Get the seconds fraction
            ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

            //Convert From big-endian to little-endian
            intPart = SwapEndianness(intPart);
            fractPart = SwapEndianness(fractPart);

            // The fraction is a part of 2^32 seconds. For example, 0x80000000 gives 500 ms.
            // fractPart is below 2^32, so fractPart*1000 fits in a ulong.
            var milliseconds = (intPart * 1000ul) + ((fractPart * 1000ul) / 0x100000000L);

            //**UTC** time
            var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

            // The UTC value is converted to the machine's local time zone before it is returned.
            return networkDateTime.ToLocalTime();
        }

        /// <summary>
        /// Reverses the four low bytes. For example, 0x11223344 becomes 0x44332211. Higher bits are
        /// ignored.
        /// </summary>
        static uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }
    }
}
