// Stand-in for MsgPack.Cli (not the real library): MessagePackObject, one decoded MessagePack value, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MsgPack
{
    /// <summary>
    /// One MessagePack value as read from a stream: nil, boolean, integer, float, string,
    /// binary, array (list of MessagePackObject) or map (dictionary of MessagePackObject).
    /// Also what an <c>object</c>-typed member is unpacked to.
    /// </summary>
    [Serializable]
    public struct MessagePackObject : IEquatable<MessagePackObject>
    {
        // null, bool, long, ulong, float, double, string, byte[],
        // List<MessagePackObject> or Dictionary<MessagePackObject, MessagePackObject>.
        private readonly object _value;

        /// <summary>
        /// Only this internal constructor taking a boxed value is available here, whereas
        /// MsgPack.Cli gives MessagePackObject public constructors for each primitive type, such as
        /// int, long, double, bool and string.
        /// </summary>
        internal MessagePackObject(object value)
        {
            _value = value;
        }

        /// <summary>
        /// Nil is internal in this stub; MsgPack.Cli exposes MessagePackObject.Nil publicly.
        /// </summary>
        internal static readonly MessagePackObject Nil = new MessagePackObject(null);

        internal object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// IsNil is internal here, while MsgPack.Cli exposes it as a public property of
        /// MessagePackObject.
        /// </summary>
        internal bool IsNil
        {
            get { return _value == null; }
        }

        internal bool IsString
        {
            get { return _value is string; }
        }

        internal bool IsInteger
        {
            get { return _value is long || _value is ulong; }
        }

        internal bool IsReal
        {
            get { return _value is float || _value is double; }
        }

        public int AsInt32()
        {
            long value = AsInt64();
            if (value < int.MinValue || value > int.MaxValue)
                throw new InvalidOperationException("The value " + value + " does not fit in Int32.");
            return (int)value;
        }

        /// <summary>
        /// AsInt64, AsUInt64, AsDouble, AsSingle, AsBoolean and AsBinary are internal in this stub,
        /// but public conversion methods in MsgPack.Cli. Of the conversions, only AsInt32 and
        /// AsString are reachable from outside the assembly here.
        /// </summary>
        internal long AsInt64()
        {
            if (_value is long)
                return (long)_value;
            if (_value is ulong)
            {
                ulong u = (ulong)_value;
                if (u > long.MaxValue)
                    throw new InvalidOperationException("The value " + u + " does not fit in Int64.");
                return (long)u;
            }
            throw TypeMismatch("integer");
        }

        internal ulong AsUInt64()
        {
            if (_value is ulong)
                return (ulong)_value;
            if (_value is long)
            {
                long l = (long)_value;
                if (l < 0)
                    throw new InvalidOperationException("The value " + l + " is negative.");
                return (ulong)l;
            }
            throw TypeMismatch("integer");
        }

        internal double AsDouble()
        {
            if (_value is double)
                return (double)_value;
            if (_value is float)
                return (float)_value;
            if (_value is long)
                return (long)_value;
            if (_value is ulong)
                return (ulong)_value;
            throw TypeMismatch("number");
        }

        internal float AsSingle()
        {
            if (_value is float)
                return (float)_value;
            return (float)AsDouble();
        }

        internal bool AsBoolean()
        {
            if (_value is bool)
                return (bool)_value;
            throw TypeMismatch("boolean");
        }

        /// <summary>Null for nil; otherwise whether the value is of type T (as TextFigure asks of its tag).</summary>
        public bool? IsTypeOf<T>()
        {
            if (_value == null)
                return null;
            return _value is T;
        }

        public string AsString()
        {
            if (_value == null)
                return null;
            string s = _value as string;
            if (s != null)
                return s;
            byte[] bytes = _value as byte[];
            if (bytes != null)
                return Encoding.UTF8.GetString(bytes);
            throw TypeMismatch("string");
        }

        internal byte[] AsBinary()
        {
            if (_value == null)
                return null;
            byte[] bytes = _value as byte[];
            if (bytes != null)
                return bytes;
            string s = _value as string;
            if (s != null)
                return Encoding.UTF8.GetBytes(s);
            throw TypeMismatch("binary");
        }

        private InvalidOperationException TypeMismatch(string expected)
        {
            string actual = _value == null ? "nil" : _value.GetType().Name;
            return new InvalidOperationException("The MessagePack value is " + actual + ", not " + expected + ".");
        }

        public bool Equals(MessagePackObject other)
        {
            if (_value == null || other._value == null)
                return _value == null && other._value == null;
            if (IsInteger && other.IsInteger)
            {
                if (_value is ulong && (ulong)_value > long.MaxValue)
                    return other._value is ulong && (ulong)other._value == (ulong)_value;
                if (other._value is ulong && (ulong)other._value > long.MaxValue)
                    return false;
                return AsInt64() == other.AsInt64();
            }
            if ((IsInteger || IsReal) && (other.IsInteger || other.IsReal))
                return AsDouble().Equals(other.AsDouble());

            byte[] bytes = _value as byte[];
            byte[] otherBytes = other._value as byte[];
            if (bytes != null && otherBytes != null)
                return SequenceEqual(bytes, otherBytes);

            List<MessagePackObject> list = _value as List<MessagePackObject>;
            List<MessagePackObject> otherList = other._value as List<MessagePackObject>;
            if (list != null && otherList != null)
                return SequenceEqual(list, otherList);

            Dictionary<MessagePackObject, MessagePackObject> map = _value as Dictionary<MessagePackObject, MessagePackObject>;
            Dictionary<MessagePackObject, MessagePackObject> otherMap = other._value as Dictionary<MessagePackObject, MessagePackObject>;
            if (map != null && otherMap != null)
            {
                if (map.Count != otherMap.Count)
                    return false;
                foreach (KeyValuePair<MessagePackObject, MessagePackObject> entry in map)
                {
                    MessagePackObject otherValue;
                    if (!otherMap.TryGetValue(entry.Key, out otherValue) || !entry.Value.Equals(otherValue))
                        return false;
                }
                return true;
            }
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (obj is MessagePackObject)
                return Equals((MessagePackObject)obj);
            return false;
        }

        public override int GetHashCode()
        {
            if (_value == null)
                return 0;
            if (IsInteger)
                return _value is ulong && (ulong)_value > long.MaxValue ? _value.GetHashCode() : AsInt64().GetHashCode();
            if (IsReal)
            {
                double d = AsDouble();
                if (d == Math.Floor(d) && d >= long.MinValue && d <= long.MaxValue)
                    return ((long)d).GetHashCode();
                return d.GetHashCode();
            }
            byte[] bytes = _value as byte[];
            if (bytes != null)
            {
                int hash = bytes.Length;
                foreach (byte b in bytes)
                    hash = hash * 31 + b;
                return hash;
            }
            List<MessagePackObject> list = _value as List<MessagePackObject>;
            if (list != null)
            {
                int hash = list.Count;
                foreach (MessagePackObject item in list)
                    hash = hash * 31 + item.GetHashCode();
                return hash;
            }
            if (_value is Dictionary<MessagePackObject, MessagePackObject>)
                return ((Dictionary<MessagePackObject, MessagePackObject>)_value).Count;
            return _value.GetHashCode();
        }

        /// <summary>The value as text: a string as itself, nil as empty, collections in JSON-like form.</summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            Append(builder, false);
            return builder.ToString();
        }

        private void Append(StringBuilder builder, bool quoteStrings)
        {
            if (_value == null)
            {
                if (quoteStrings)
                    builder.Append("null");
                return;
            }
            string s = _value as string;
            if (s != null)
            {
                if (quoteStrings)
                    builder.Append('"').Append(s.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
                else
                    builder.Append(s);
                return;
            }
            if (_value is bool)
            {
                builder.Append((bool)_value ? "true" : "false");
                return;
            }
            byte[] bytes = _value as byte[];
            if (bytes != null)
            {
                builder.Append(BitConverter.ToString(bytes));
                return;
            }
            List<MessagePackObject> list = _value as List<MessagePackObject>;
            if (list != null)
            {
                builder.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                        builder.Append(',');
                    list[i].Append(builder, true);
                }
                builder.Append(']');
                return;
            }
            Dictionary<MessagePackObject, MessagePackObject> map = _value as Dictionary<MessagePackObject, MessagePackObject>;
            if (map != null)
            {
                builder.Append('{');
                bool first = true;
                foreach (KeyValuePair<MessagePackObject, MessagePackObject> entry in map)
                {
                    if (!first)
                        builder.Append(',');
                    first = false;
                    entry.Key.Append(builder, true);
                    builder.Append(':');
                    entry.Value.Append(builder, true);
                }
                builder.Append('}');
                return;
            }
            IFormattable formattable = _value as IFormattable;
            if (formattable != null)
                builder.Append(formattable.ToString(null, CultureInfo.InvariantCulture));
            else
                builder.Append(_value);
        }

        private static bool SequenceEqual<TItem>(IList<TItem> left, IList<TItem> right)
        {
            if (left.Count != right.Count)
                return false;
            EqualityComparer<TItem> comparer = EqualityComparer<TItem>.Default;
            for (int i = 0; i < left.Count; i++)
            {
                if (!comparer.Equals(left[i], right[i]))
                    return false;
            }
            return true;
        }
    }
}
