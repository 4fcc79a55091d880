// Stand-in for MsgPack.Cli (not the real library): Unpacker, which reads MessagePack items from a stream one at a time, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace MsgPack
{
    /// <summary>
    /// Reads a MessagePack stream item by item. Read() moves to the next item: a scalar
    /// (LastReadData holds it) or an array/map header (IsArrayHeader/IsMapHeader is set and
    /// ItemsCount holds its length; the elements follow as further items). ItemsCount keeps
    /// the length of the last header read until another header is read. The ReadXxx(out)
    /// methods read the next item and convert it; they return false at the end of the stream.
    /// </summary>
    public class Unpacker
    {
        internal const int MaxDepth = 256;

        private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false, true);

        private readonly Stream _stream;
        private readonly byte[] _scratch = new byte[8];

        // Items still to be read in each open array/map (a map counts keys and values).
        private readonly List<long> _open = new List<long>();
        // The level (count of _open) right after the current item opened its own entry, or -1.
        private int _currentLevel = -1;

        private MessagePackObject _lastReadData;
        private bool _isArrayHeader;
        private bool _isMapHeader;
        private long _itemsCount;

        /// <summary>
        /// MsgPack.Cli's Unpacker is abstract, comes from Unpacker.Create and is disposable; this
        /// stub is built straight from a stream through an internal constructor and has no Dispose.
        /// </summary>
        internal Unpacker(Stream stream)
        {
            _stream = stream;
        }

        public MessagePackObject LastReadData
        {
            get { return _lastReadData; }
        }

        public bool IsArrayHeader
        {
            get { return _isArrayHeader; }
        }

        internal bool IsMapHeader
        {
            get { return _isMapHeader; }
        }

        public long ItemsCount
        {
            get { return _itemsCount; }
        }

        /// <summary>Moves to the next item; false at the end of the stream.</summary>
        public bool Read()
        {
            int code = _stream.ReadByte();
            if (code < 0)
                return false;

            ConsumeSlot();
            _currentLevel = -1;

            long count;
            bool isMap;
            if (TryReadHeader(code, out count, out isMap))
            {
                _isArrayHeader = !isMap;
                _isMapHeader = isMap;
                _itemsCount = count;
                _lastReadData = new MessagePackObject(count);
                long slots = isMap ? count * 2 : count;
                if (slots > 0)
                {
                    if (_open.Count >= MaxDepth)
                        throw new SerializationException("The MessagePack data is nested more than " + MaxDepth + " levels deep.");
                    _open.Add(slots);
                    _currentLevel = _open.Count;
                }
                else
                {
                    CloseFinished();
                }
                return true;
            }

            _isArrayHeader = false;
            _isMapHeader = false;
            _lastReadData = ReadScalar(code);
            CloseFinished();
            return true;
        }

        public bool ReadString(out string result)
        {
            MessagePackObject item;
            if (!ReadScalarItem(out item))
            {
                result = null;
                return false;
            }
            result = ConvertItem(item, "string", () => item.AsString());
            return true;
        }

        public bool ReadDouble(out double result)
        {
            MessagePackObject item;
            if (!ReadScalarItem(out item))
            {
                result = 0;
                return false;
            }
            result = ConvertItem(item, "Double", () => item.AsDouble());
            return true;
        }

        public bool ReadInt32(out int result)
        {
            MessagePackObject item;
            if (!ReadScalarItem(out item))
            {
                result = 0;
                return false;
            }
            result = ConvertItem(item, "Int32", () => item.AsInt32());
            return true;
        }

        /// <summary>Reads the next complete item (a whole array or map with its contents).</summary>
        public bool ReadObject(out MessagePackObject result)
        {
            int code = _stream.ReadByte();
            if (code < 0)
            {
                result = MessagePackObject.Nil;
                return false;
            }
            ConsumeSlot();
            _currentLevel = -1;
            result = ReadTree(code, 0);
            _isArrayHeader = false;
            _isMapHeader = false;
            _lastReadData = result;
            CloseFinished();
            return true;
        }

        /// <summary>
        /// The level to pass to SkipRest after handling the current item: -1 when it is a
        /// scalar or an empty array/map, otherwise the nesting level its elements opened.
        /// </summary>
        internal int CurrentLevel
        {
            get { return _currentLevel; }
        }

        /// <summary>Reads and drops whatever is left of the array/map that opened <paramref name="level"/>.</summary>
        internal void SkipRest(int level)
        {
            if (level < 0)
                return;
            while (_open.Count >= level)
            {
                if (!Read())
                    throw UnexpectedEnd();
            }
        }

        /// <summary>Skips the current item, including the elements of an array/map header.</summary>
        internal void SkipCurrent()
        {
            SkipRest(_currentLevel);
        }

        /// <summary>Moves to the next item and throws at the end of the stream.</summary>
        internal void ReadRequired()
        {
            if (!Read())
                throw UnexpectedEnd();
        }

        /// <summary>The current item as one MessagePackObject (reading the elements of a header).</summary>
        internal MessagePackObject ReadCurrentTree()
        {
            if (!_isArrayHeader && !_isMapHeader)
                return _lastReadData;

            long count = _itemsCount;
            if (_isArrayHeader)
            {
                List<MessagePackObject> list = new List<MessagePackObject>(count > 1024 ? 1024 : (int)count);
                for (long i = 0; i < count; i++)
                {
                    ReadRequired();
                    list.Add(ReadCurrentTree());
                }
                return new MessagePackObject(list);
            }

            Dictionary<MessagePackObject, MessagePackObject> map = new Dictionary<MessagePackObject, MessagePackObject>();
            for (long i = 0; i < count; i++)
            {
                ReadRequired();
                MessagePackObject key = ReadCurrentTree();
                ReadRequired();
                map[key] = ReadCurrentTree();
            }
            return new MessagePackObject(map);
        }

        internal static SerializationException UnexpectedEnd()
        {
            return new SerializationException("Stream unexpectedly ends.");
        }

        private bool ReadScalarItem(out MessagePackObject item)
        {
            if (!Read())
            {
                item = MessagePackObject.Nil;
                return false;
            }
            if (_isArrayHeader || _isMapHeader)
                throw new MessageTypeException("Expected a scalar value but found an " + (_isMapHeader ? "map" : "array") + " header.");
            item = _lastReadData;
            return true;
        }

        private static T ConvertItem<T>(MessagePackObject item, string typeName, Func<T> convert)
        {
            try
            {
                return convert();
            }
            catch (InvalidOperationException ex)
            {
                throw new MessageTypeException("Cannot read " + typeName + ": " + ex.Message, ex);
            }
        }

        private void ConsumeSlot()
        {
            int last = _open.Count - 1;
            if (last >= 0)
                _open[last]--;
        }

        private void CloseFinished()
        {
            while (_open.Count > 0 && _open[_open.Count - 1] == 0)
                _open.RemoveAt(_open.Count - 1);
        }

        private bool TryReadHeader(int code, out long count, out bool isMap)
        {
            isMap = false;
            count = 0;
            if (code >= 0x90 && code <= 0x9f)
            {
                count = code & 0x0f;
                return true;
            }
            if (code >= 0x80 && code <= 0x8f)
            {
                isMap = true;
                count = code & 0x0f;
                return true;
            }
            switch (code)
            {
                case 0xdc:
                    count = (long)ReadBigEndian(2);
                    return true;
                case 0xdd:
                    count = (long)ReadBigEndian(4);
                    return true;
                case 0xde:
                    isMap = true;
                    count = (long)ReadBigEndian(2);
                    return true;
                case 0xdf:
                    isMap = true;
                    count = (long)ReadBigEndian(4);
                    return true;
            }
            return false;
        }

        private MessagePackObject ReadTree(int code, int depth)
        {
            long count;
            bool isMap;
            if (!TryReadHeader(code, out count, out isMap))
                return ReadScalar(code);
            if (depth >= MaxDepth)
                throw new SerializationException("The MessagePack data is nested more than " + MaxDepth + " levels deep.");

            if (!isMap)
            {
                List<MessagePackObject> list = new List<MessagePackObject>(count > 1024 ? 1024 : (int)count);
                for (long i = 0; i < count; i++)
                    list.Add(ReadTree(ReadCode(), depth + 1));
                return new MessagePackObject(list);
            }

            Dictionary<MessagePackObject, MessagePackObject> map = new Dictionary<MessagePackObject, MessagePackObject>();
            for (long i = 0; i < count; i++)
            {
                MessagePackObject key = ReadTree(ReadCode(), depth + 1);
                map[key] = ReadTree(ReadCode(), depth + 1);
            }
            return new MessagePackObject(map);
        }

        private int ReadCode()
        {
            int code = _stream.ReadByte();
            if (code < 0)
                throw UnexpectedEnd();
            return code;
        }

        private MessagePackObject ReadScalar(int code)
        {
            if (code <= 0x7f)
                return new MessagePackObject((long)code);
            if (code >= 0xe0)
                return new MessagePackObject((long)(sbyte)code);
            if (code >= 0xa0 && code <= 0xbf)
                return new MessagePackObject(ReadUtf8(code & 0x1f));

            switch (code)
            {
                case 0xc0:
                    return MessagePackObject.Nil;
                case 0xc2:
                    return new MessagePackObject(false);
                case 0xc3:
                    return new MessagePackObject(true);
                case 0xc4:
                    return new MessagePackObject(ReadBytes((int)ReadBigEndian(1)));
                case 0xc5:
                    return new MessagePackObject(ReadBytes((int)ReadBigEndian(2)));
                case 0xc6:
                    return new MessagePackObject(ReadBytes(CheckedLength(ReadBigEndian(4))));
                case 0xc7:
                    return ReadExtension(CheckedLength(ReadBigEndian(1)));
                case 0xc8:
                    return ReadExtension(CheckedLength(ReadBigEndian(2)));
                case 0xc9:
                    return ReadExtension(CheckedLength(ReadBigEndian(4)));
                case 0xca:
                {
                    byte[] bytes = ReadBytes(4);
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    return new MessagePackObject(BitConverter.ToSingle(bytes, 0));
                }
                case 0xcb:
                    return new MessagePackObject(BitConverter.Int64BitsToDouble((long)ReadBigEndian(8)));
                case 0xcc:
                    return new MessagePackObject((long)ReadBigEndian(1));
                case 0xcd:
                    return new MessagePackObject((long)ReadBigEndian(2));
                case 0xce:
                    return new MessagePackObject((long)ReadBigEndian(4));
                case 0xcf:
                {
                    ulong value = ReadBigEndian(8);
                    return value > long.MaxValue ? new MessagePackObject(value) : new MessagePackObject((long)value);
                }
                case 0xd0:
                    return new MessagePackObject((long)(sbyte)ReadBigEndian(1));
                case 0xd1:
                    return new MessagePackObject((long)(short)ReadBigEndian(2));
                case 0xd2:
                    return new MessagePackObject((long)(int)ReadBigEndian(4));
                case 0xd3:
                    return new MessagePackObject((long)ReadBigEndian(8));
                case 0xd4:
                    return ReadExtension(1);
                case 0xd5:
                    return ReadExtension(2);
                case 0xd6:
                    return ReadExtension(4);
                case 0xd7:
                    return ReadExtension(8);
                case 0xd8:
                    return ReadExtension(16);
                case 0xd9:
                    return new MessagePackObject(ReadUtf8((int)ReadBigEndian(1)));
                case 0xda:
                    return new MessagePackObject(ReadUtf8((int)ReadBigEndian(2)));
                case 0xdb:
                    return new MessagePackObject(ReadUtf8(CheckedLength(ReadBigEndian(4))));
            }
            throw new MessageTypeException("Invalid MessagePack type code 0x" + code.ToString("x2") + ".");
        }

        // Extension values carry no meaning for this project's types; their data is kept as binary.
        private MessagePackObject ReadExtension(int length)
        {
            // The extension type byte is read and thrown away, so only the payload bytes are kept,
            // whereas MsgPack.Cli returns a MessagePackExtendedTypeObject that holds both the type
            // code and the body.
            ReadBigEndian(1);
            return new MessagePackObject(ReadBytes(length));
        }

        private static int CheckedLength(ulong length)
        {
            if (length > int.MaxValue)
                throw new SerializationException("A MessagePack item of " + length + " bytes is too large.");
            return (int)length;
        }

        private string ReadUtf8(int length)
        {
            if (length == 0)
                return string.Empty;
            byte[] bytes = ReadBytes(length);
            try
            {
                return Utf8.GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                // Not UTF-8 text (older writers used the str family for binary data too).
                return Encoding.UTF8.GetString(bytes);
            }
        }

        private byte[] ReadBytes(int length)
        {
            byte[] buffer = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int read = _stream.Read(buffer, offset, length - offset);
                if (read <= 0)
                    throw UnexpectedEnd();
                offset += read;
            }
            return buffer;
        }

        private ulong ReadBigEndian(int size)
        {
            int offset = 0;
            while (offset < size)
            {
                int read = _stream.Read(_scratch, offset, size - offset);
                if (read <= 0)
                    throw UnexpectedEnd();
                offset += read;
            }
            ulong value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | _scratch[i];
            return value;
        }
    }

    /// <summary>Thrown when a MessagePack item is not of the type being read.</summary>
    [Serializable]
    internal class MessageTypeException : SerializationException
    {
        public MessageTypeException(string message)
            : base(message)
        {
        }

        public MessageTypeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
