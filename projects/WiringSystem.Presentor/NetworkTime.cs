// Written from its callers because no file of the tree held it: SpecificationManagementForm stamps
// its revisions with new NetworkTime().GetDateTime(HarnessAppSettings.ServerIP), the time of the
// program's server rather than of the PC, and DesignCopier keeps one for the same purpose. The time
// is asked with one SNTP request (RFC 4330, UDP port 123) as CircuitDesignPresentor's NTPClient does;
// when the server gives no answer within two seconds, the local clock is used, as there.
using System;
using System.Net;
using System.Net.Sockets;

namespace WiringSystem.Presentor
{
    public class NetworkTime
    {
        private const int TimeoutMs = 2000;

        /// <summary>The server's time as local time, or the local clock when it does not answer.</summary>
        public DateTime GetDateTime(string host)
        {
            if (string.IsNullOrEmpty(host)) return DateTime.Now;
            try
            {
                IPAddress address;
                if (!IPAddress.TryParse(host, out address))
                {
                    var addresses = Dns.GetHostAddresses(host);
                    if (addresses.Length == 0) return DateTime.Now;
                    address = addresses[0];
                }

                var data = new byte[48];
                data[0] = 0x1B; // no leap warning, version 3, client mode
                using (var socket = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.ReceiveTimeout = TimeoutMs;
                    socket.SendTimeout = TimeoutMs;
                    socket.Connect(new IPEndPoint(address, 123));
                    socket.Send(data);
                    if (socket.Receive(data) < 48) return DateTime.Now;
                }

                // Transmit timestamp: seconds and fraction since 1900-01-01, big-endian.
                ulong seconds = ((ulong)data[40] << 24) | ((ulong)data[41] << 16) | ((ulong)data[42] << 8) | data[43];
                ulong fraction = ((ulong)data[44] << 24) | ((ulong)data[45] << 16) | ((ulong)data[46] << 8) | data[47];
                if (seconds == 0) return DateTime.Now;
                double ms = seconds * 1000.0 + fraction * 1000.0 / 0x100000000L;
                return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).ToLocalTime();
            }
            catch (SocketException) { return DateTime.Now; }
            catch (ObjectDisposedException) { return DateTime.Now; }
        }
    }
}
