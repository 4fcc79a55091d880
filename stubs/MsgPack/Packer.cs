// Stand-in for MsgPack.Cli (not the real library): Packer, which writes MessagePack bytes to a stream, written from the calls this project makes.
using System;
using System.IO;
using System.Text;

namespace MsgPack
{
    /// <summary>
    /// Writes values in the MessagePack format (integers in their shortest form, floats as
    /// float32/float64, str/bin/array/map families) to a stream.
    /// </summary>
    public class Packer
    {
        private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);

        private readonly Stream _stream;
        private readonly byte[] _scratch = new byte[9];
        private int _depth;

        /// <summary>
        /// Callers build a Packer straight from a stream through this internal constructor. In
        /// MsgPack.Cli, Packer is abstract and is obtained from the Packer.Create factory.
        /// </summary>
        internal Packer(Stream stream)
        {
            _stream = stream;
        }

        public Packer Pack(int value)
        {
            WriteInt64(value);
            return this;
        }

        public Packer PackString(string value)
        {
            if (value == null)
                WriteNil();
            else
                WriteString(value);
            return this;
        }

        public Packer PackArrayHeader(int count)
        {
            WriteArrayHeader(count);
            return this;
        }

        internal void EnterNested()
        {
            if (++_depth > Unpacker.MaxDepth)
                throw new System.Runtime.Serialization.SerializationException(
                    "The object graph is nested more than " + Unpacker.MaxDepth + " levels deep (a reference cycle?).");
        }

        internal void LeaveNested()
        {
            _depth--;
        }

        /// <summary>
        /// This stub writes nil only through an internal method, whereas MsgPack.Cli offers the
        /// public PackNull for it.
        /// </summary>
        internal void WriteNil()
        {
            _stream.WriteByte(0xc0);
        }

        internal void WriteBoolean(bool value)
        {
            _stream.WriteByte(value ? (byte)0xc3 : (byte)0xc2);
        }

        internal void WriteInt64(long value)
        {
            if (value >= 0)
            {
                WriteUInt64((ulong)value);
            }
            else if (value >= -32)
            {
                _stream.WriteByte((byte)(sbyte)value);
            }
            else if (value >= sbyte.MinValue)
            {
                _scratch[0] = 0xd0;
                _scratch[1] = (byte)(sbyte)value;
                _stream.Write(_scratch, 0, 2);
            }
            else if (value >= short.MinValue)
            {
                WriteBigEndian(0xd1, (ulong)value, 2);
            }
            else if (value >= int.MinValue)
            {
                WriteBigEndian(0xd2, (ulong)value, 4);
            }
            else
            {
                WriteBigEndian(0xd3, (ulong)value, 8);
            }
        }

        internal void WriteUInt64(ulong value)
        {
            if (value < 0x80)
                _stream.WriteByte((byte)value);
            else if (value <= byte.MaxValue)
                WriteBigEndian(0xcc, value, 1);
            else if (value <= ushort.MaxValue)
                WriteBigEndian(0xcd, value, 2);
            else if (value <= uint.MaxValue)
                WriteBigEndian(0xce, value, 4);
            else
                WriteBigEndian(0xcf, value, 8);
        }

        internal void WriteSingle(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            _stream.WriteByte(0xca);
            _stream.Write(bytes, 0, 4);
        }

        internal void WriteDouble(double value)
        {
            WriteBigEndian(0xcb, (ulong)BitConverter.DoubleToInt64Bits(value), 8);
        }

        internal void WriteString(string value)
        {
            byte[] bytes = Utf8.GetBytes(value);
            int length = bytes.Length;
            if (length < 32)
                _stream.WriteByte((byte)(0xa0 | length));
            else if (length <= byte.MaxValue)
                WriteBigEndian(0xd9, (ulong)length, 1);
            else if (length <= ushort.MaxValue)
                WriteBigEndian(0xda, (ulong)length, 2);
            else
                WriteBigEndian(0xdb, (ulong)length, 4);
            _stream.Write(bytes, 0, length);
        }

        internal void WriteBinary(byte[] value)
        {
            int length = value.Length;
            if (length <= byte.MaxValue)
                WriteBigEndian(0xc4, (ulong)length, 1);
            else if (length <= ushort.MaxValue)
                WriteBigEndian(0xc5, (ulong)length, 2);
            else
                WriteBigEndian(0xc6, (ulong)length, 4);
            _stream.Write(value, 0, length);
        }

        internal void WriteArrayHeader(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("count");
            if (count < 16)
                _stream.WriteByte((byte)(0x90 | count));
            else if (count <= ushort.MaxValue)
                WriteBigEndian(0xdc, (ulong)count, 2);
            else
                WriteBigEndian(0xdd, (ulong)count, 4);
        }

        internal void WriteMapHeader(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("count");
            if (count < 16)
                _stream.WriteByte((byte)(0x80 | count));
            else if (count <= ushort.MaxValue)
                WriteBigEndian(0xde, (ulong)count, 2);
            else
                WriteBigEndian(0xdf, (ulong)count, 4);
        }

        internal void Flush()
        {
            _stream.Flush();
        }

        private void WriteBigEndian(byte code, ulong value, int size)
        {
            _scratch[0] = code;
            for (int i = 0; i < size; i++)
                _scratch[size - i] = (byte)(value >> (8 * i));
            _stream.Write(_scratch, 0, size + 1);
        }
    }
}
