// Written from its callers because no file of the tree held it: 047_Lemonade/src/TimeSync/SNTPClient.cs
// keeps only the enums of the SNTP packet (_LeapIndicator, _Stratum, _Mode). Its caller
// (WiringSystem.Presentor.Helper.FindHelper.GetNTPClient) creates new NTPClient(host), calls
// Connect() and treats an exception as "no time server". Connect sends one SNTP (RFC 2030) client
// request over UDP port 123 and keeps the server's answer.
using System;
using System.Net;
using System.Net.Sockets;

namespace TimeSync
{
    public class NTPClient
    {
        private const int NtpPort = 123;
        private const int PacketLength = 48;
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly string timeServer;
        private readonly byte[] data = new byte[PacketLength];
        private DateTime destinationTimestamp;

        public NTPClient(string host)
        {
            timeServer = host;
        }

        /// <summary>
        /// Milliseconds to wait for the server's answer; a late answer makes Connect throw.
        /// </summary>
        public int Timeout { get; set; } = 5000;

        /// <summary>
        /// Asks the server for the time. Throws SocketException when the server can't be reached or
        /// doesn't answer in time, and InvalidOperationException when the answer is not a valid
        /// server reply.
        /// </summary>
        public void Connect()
        {
            IPAddress address = Dns.GetHostAddresses(timeServer)[0];
            IPEndPoint endPoint = new IPEndPoint(address, NtpPort);

            using (UdpClient client = new UdpClient(address.AddressFamily))
            {
                client.Client.ReceiveTimeout = Timeout;
                client.Connect(endPoint);

                Array.Clear(data, 0, PacketLength);
                // LI = 0 (no warning), VN = 3, Mode = 3 (client).
                data[0] = 0x1B;
                SetTimestamp(40, DateTime.UtcNow);

                client.Send(data, PacketLength);
                byte[] answer = client.Receive(ref endPoint);
                destinationTimestamp = DateTime.UtcNow;

                if (answer.Length < PacketLength)
                    throw new InvalidOperationException("The time server sent a short SNTP packet.");
                Array.Copy(answer, data, PacketLength);
            }

            if (!IsResponseValid)
                throw new InvalidOperationException("The time server sent no valid SNTP reply.");
        }

        /// <summary>
        /// True when the last answer was a server-mode reply with a non-zero stratum.
        /// </summary>
        public bool IsResponseValid
        {
            get { return Mode == _Mode.Server && data[1] != 0; }
        }

        public _LeapIndicator LeapIndicator
        {
            get
            {
                switch (data[0] >> 6)
                {
                    case 0: return _LeapIndicator.NoWarning;
                    case 1: return _LeapIndicator.LastMinute61;
                    case 2: return _LeapIndicator.LastMinute59;
                    default: return _LeapIndicator.Alarm;
                }
            }
        }

        public _Mode Mode
        {
            get
            {
                switch (data[0] & 0x7)
                {
                    case 1: return _Mode.SymmetricActive;
                    case 2: return _Mode.SymmetricPassive;
                    case 3: return _Mode.Client;
                    case 4: return _Mode.Server;
                    case 5: return _Mode.Broadcast;
                    default: return _Mode.Unknown;
                }
            }
        }

        public _Stratum Stratum
        {
            get
            {
                byte stratum = data[1];
                if (stratum == 0) return _Stratum.Unspecified;
                if (stratum == 1) return _Stratum.PrimaryReference;
                if (stratum <= 15) return _Stratum.SecondaryReference;
                return _Stratum.Reserved;
            }
        }

        /// <summary>
        /// When the request left this machine, as the server echoed it.
        /// </summary>
        public DateTime OriginateTimestamp { get { return GetTimestamp(24); } }

        /// <summary>
        /// When the request reached the server.
        /// </summary>
        public DateTime ReceiveTimestamp { get { return GetTimestamp(32); } }

        /// <summary>
        /// When the reply left the server.
        /// </summary>
        public DateTime TransmitTimestamp { get { return GetTimestamp(40); } }

        /// <summary>
        /// Round trip of the request in milliseconds, less the server's processing time.
        /// </summary>
        public double RoundTripDelay
        {
            get
            {
                return (destinationTimestamp - OriginateTimestamp).TotalMilliseconds
                       - (TransmitTimestamp - ReceiveTimestamp).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Milliseconds to add to this machine's clock to match the server.
        /// </summary>
        public double LocalClockOffset
        {
            get
            {
                return ((ReceiveTimestamp - OriginateTimestamp).TotalMilliseconds
                        + (TransmitTimestamp - destinationTimestamp).TotalMilliseconds) / 2;
            }
        }

        /// <summary>
        /// The server's time now, in UTC.
        /// </summary>
        public DateTime ServerTimeUtc
        {
            get { return DateTime.UtcNow.AddMilliseconds(LocalClockOffset); }
        }

        private DateTime GetTimestamp(int offset)
        {
            ulong seconds = ((ulong)data[offset] << 24) | ((ulong)data[offset + 1] << 16) | ((ulong)data[offset + 2] << 8) | data[offset + 3];
            ulong fraction = ((ulong)data[offset + 4] << 24) | ((ulong)data[offset + 5] << 16) | ((ulong)data[offset + 6] << 8) | data[offset + 7];
            double milliseconds = seconds * 1000.0 + fraction * 1000.0 / 0x100000000L;
            return Epoch.AddMilliseconds(milliseconds);
        }

        private void SetTimestamp(int offset, DateTime utc)
        {
            double milliseconds = (utc - Epoch).TotalMilliseconds;
            ulong seconds = (ulong)(milliseconds / 1000);
            ulong fraction = (ulong)((milliseconds % 1000) * 0x100000000L / 1000);
            for (int i = 3; i >= 0; i--) { data[offset + i] = (byte)(seconds & 0xFF); seconds >>= 8; }
            for (int i = 7; i >= 4; i--) { data[offset + i] = (byte)(fraction & 0xFF); fraction >>= 8; }
        }
    }
}
