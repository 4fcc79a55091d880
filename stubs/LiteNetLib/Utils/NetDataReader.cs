// Stand-in for LiteNetLib (not the real library): NetDataReader, the received bytes of one message, written from the calls this project makes.
using System;

namespace LiteNetLib.Utils
{
    /// <summary>Reads one received message.</summary>
    public class NetDataReader
    {
        private readonly byte[] _data;
        private int _position;

        internal NetDataReader(byte[] data)
        {
            _data = data;
        }

        /// <summary>Returns a copy of the bytes not read yet and moves to the end.</summary>
        public byte[] GetRemainingBytes()
        {
            byte[] rest = new byte[_data.Length - _position];
            Buffer.BlockCopy(_data, _position, rest, 0, rest.Length);
            _position = _data.Length;
            return rest;
        }
    }
}
