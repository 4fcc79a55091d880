// Stand-in for LiteNetLib (not the real library): NetDataWriter, the growable buffer a message is built in, written from the calls this project makes.
using System;

namespace LiteNetLib.Utils
{
    /// <summary>Collects the bytes of one message; NetPeer.Send sends Data[0..Length).</summary>
    public class NetDataWriter
    {
        private byte[] _data;
        private int _position;

        public NetDataWriter()
        {
            _data = new byte[64];
        }

        /// <summary>The buffer; only the first Length bytes belong to the message.</summary>
        public byte[] Data
        {
            get { return _data; }
        }

        public int Length
        {
            get { return _position; }
        }

        /// <summary>Empties the writer so it can build the next message.</summary>
        public void Reset()
        {
            _position = 0;
        }

        /// <summary>Appends the bytes as they are, with no length prefix.</summary>
        public void Put(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            int needed = _position + data.Length;
            if (needed > _data.Length)
            {
                int size = Math.Max(needed, _data.Length * 2);
                Array.Resize(ref _data, size);
            }

            Buffer.BlockCopy(data, 0, _data, _position, data.Length);
            _position = needed;
        }
    }
}
