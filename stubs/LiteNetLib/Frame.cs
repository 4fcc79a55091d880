// Stand-in for LiteNetLib (not the real library): the framing of the TCP stream between two NetManagers.
using System;
using System.Text;

namespace LiteNetLib
{
    /// <summary>
    /// Every frame is a little-endian Int32 length, then one type byte, then length - 1 payload
    /// bytes. A connection starts with ConnectRequest (magic + UTF-8 connect key), answered by
    /// ConnectAccept or ConnectReject.
    /// </summary>
    internal static class Frame
    {
        public const byte ConnectRequest = 1;
        public const byte ConnectAccept = 2;
        public const byte ConnectReject = 3;
        public const byte Data = 4;
        public const byte Ping = 5;
        public const byte Pong = 6;

        public const int HeaderSize = 5;
        public const int MaxLength = 1 << 30;

        private static readonly byte[] Magic = { (byte)'L', (byte)'N', (byte)'L', (byte)'7' };

        public static byte[] Build(byte type, byte[] payload, int offset, int count)
        {
            byte[] frame = new byte[HeaderSize + count];
            WriteInt32(frame, 0, count + 1);
            frame[4] = type;
            if (count > 0)
                Buffer.BlockCopy(payload, offset, frame, HeaderSize, count);
            return frame;
        }

        public static byte[] Build(byte type)
        {
            return Build(type, null, 0, 0);
        }

        public static byte[] BuildConnectRequest(string connectKey)
        {
            byte[] key = Encoding.UTF8.GetBytes(connectKey ?? "");
            byte[] payload = new byte[Magic.Length + key.Length];
            Buffer.BlockCopy(Magic, 0, payload, 0, Magic.Length);
            Buffer.BlockCopy(key, 0, payload, Magic.Length, key.Length);
            return Build(ConnectRequest, payload, 0, payload.Length);
        }

        /// <summary>True when the payload of a ConnectRequest carries the magic and exactly this key.</summary>
        public static bool MatchesConnectKey(byte[] payload, string connectKey)
        {
            if (payload.Length < Magic.Length)
                return false;
            for (int i = 0; i < Magic.Length; i++)
            {
                if (payload[i] != Magic[i])
                    return false;
            }
            string key = Encoding.UTF8.GetString(payload, Magic.Length, payload.Length - Magic.Length);
            return string.Equals(key, connectKey ?? "", StringComparison.Ordinal);
        }

        public static byte[] BuildTimestamp(byte type, long value)
        {
            byte[] payload = BitConverter.GetBytes(value);
            return Build(type, payload, 0, payload.Length);
        }

        public static void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        public static int ReadInt32(byte[] buffer, int offset)
        {
            return buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24);
        }
    }
}
