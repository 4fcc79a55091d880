// Stand-in for MsgPack.Cli (not the real library): the serializers built on demand for types without a registered one (primitives, enums, collections, objects by their members), written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    internal static class BuiltInSerializers
    {
        internal static MessagePackSerializer Create(Type type, SerializationContext context)
        {
            Codec codec = CreateCodec(type, context);
            Type serializerType = typeof(BuiltInSerializer<>).MakeGenericType(type);
            return (MessagePackSerializer)Activator.CreateInstance(
                serializerType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new object[] { context, codec }, null);
        }

        private static Codec CreateCodec(Type type, SerializationContext context)
        {
            if (type.IsByRef || type.IsPointer || type.ContainsGenericParameters)
                throw SerializationExceptions.NewTypeCannotSerialize(type);

            if (type == typeof(object))
                return new DynamicCodec(context);
            if (type == typeof(MessagePackObject))
                return new MessagePackObjectCodec();
            if (type == typeof(byte[]))
                return new BinaryCodec();
            if (type.IsEnum)
                return new EnumCodec(type);
            if (PrimitiveCodec.Supports(type))
                return new PrimitiveCodec(type);

            Type nullableOf = Nullable.GetUnderlyingType(type);
            if (nullableOf != null)
                return new NullableCodec(nullableOf, context);

            if (type.IsArray)
            {
                if (type.GetArrayRank() != 1)
                    throw SerializationExceptions.NewTypeCannotSerialize(type);
                return new ArrayCodec(type.GetElementType(), context);
            }

            Codec collection = DictionaryCodec.TryCreate(type, context) ?? ListCodec.TryCreate(type, context);
            if (collection != null)
                return collection;

            if (type.IsInterface || type.IsAbstract)
                throw SerializationExceptions.NewTypeCannotSerialize(type);

            return new ObjectCodec(type, context);
        }

        /// <summary>Writes a value with the serializer of its declared type.</summary>
        internal static void PackValue(Packer packer, MessagePackSerializer serializer, object value)
        {
            serializer.PackTo(packer, value);
        }

        /// <summary>
        /// Reads the value the unpacker is positioned on and skips whatever the serializer
        /// left unread of it, so the next item is the one after this value.
        /// </summary>
        internal static object UnpackValue(Unpacker unpacker, MessagePackSerializer serializer)
        {
            int level = unpacker.CurrentLevel;
            object value = serializer.UnpackFrom(unpacker);
            unpacker.SkipRest(level);
            return value;
        }

        internal static int CheckedCount(long count)
        {
            if (count > int.MaxValue)
                throw new SerializationException("A collection of " + count + " items is too large.");
            return (int)count;
        }

        internal static object CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException ex)
            {
                throw new SerializationException("The constructor of '" + type + "' failed: " + ex.InnerException.Message, ex.InnerException);
            }
        }

        internal static bool HasDefaultConstructor(Type type)
        {
            return type.IsValueType
                || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }
    }

    /// <summary>The typed serializer around a codec, as handed out by SerializationContext.</summary>
    internal sealed class BuiltInSerializer<T> : MessagePackSerializer<T>
    {
        private readonly Codec _codec;

        public BuiltInSerializer(SerializationContext context, Codec codec)
            : base(context)
        {
            _codec = codec;
        }

        internal Codec Codec
        {
            get { return _codec; }
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            _codec.Pack(packer, objectTree);
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            return (T)_codec.Unpack(unpacker);
        }
    }

    /// <summary>Untyped packing logic of one target type. Null and nil are handled by the caller.</summary>
    internal abstract class Codec
    {
        internal abstract void Pack(Packer packer, object value);

        internal abstract object Unpack(Unpacker unpacker);

        /// <summary>Fills an existing collection (for read-only collection members); false if not a collection.</summary>
        internal virtual bool UnpackInto(Unpacker unpacker, object existing)
        {
            return false;
        }

        protected static SerializationException Mismatch(Type type, Unpacker unpacker, Exception inner)
        {
            string found = unpacker.IsArrayHeader ? "an array" : unpacker.IsMapHeader ? "a map" : "'" + unpacker.LastReadData + "'";
            return new SerializationException("Cannot unpack " + found + " as '" + type + "'.", inner);
        }
    }

    internal sealed class PrimitiveCodec : Codec
    {
        private readonly Type _type;

        public PrimitiveCodec(Type type)
        {
            _type = type;
        }

        public static bool Supports(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Color);
        }

        internal override void Pack(Packer packer, object value)
        {
            switch (Type.GetTypeCode(_type))
            {
                case TypeCode.Boolean:
                    packer.WriteBoolean((bool)value);
                    return;
                case TypeCode.Char:
                    packer.WriteUInt64((char)value);
                    return;
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    packer.WriteInt64(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    return;
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    packer.WriteUInt64(Convert.ToUInt64(value, CultureInfo.InvariantCulture));
                    return;
                case TypeCode.Single:
                    packer.WriteSingle((float)value);
                    return;
                case TypeCode.Double:
                    packer.WriteDouble((double)value);
                    return;
                case TypeCode.Decimal:
                    packer.WriteString(((decimal)value).ToString(CultureInfo.InvariantCulture));
                    return;
                case TypeCode.String:
                    packer.WriteString((string)value);
                    return;
                case TypeCode.DateTime:
                    packer.WriteInt64(((DateTime)value).ToBinary());
                    return;
            }
            if (_type == typeof(TimeSpan))
                packer.WriteInt64(((TimeSpan)value).Ticks);
            else if (_type == typeof(Guid))
                packer.WriteBinary(((Guid)value).ToByteArray());
            else if (_type == typeof(Color))
                packer.WriteInt64(((Color)value).ToArgb());
            else if (_type == typeof(IntPtr))
                packer.WriteInt64(((IntPtr)value).ToInt64());
            else if (_type == typeof(UIntPtr))
                packer.WriteUInt64(((UIntPtr)value).ToUInt64());
            else
                throw SerializationExceptions.NewTypeCannotSerialize(_type);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            MessagePackObject data = unpacker.LastReadData;
            if (unpacker.IsArrayHeader || unpacker.IsMapHeader)
                throw Mismatch(_type, unpacker, null);
            try
            {
                switch (Type.GetTypeCode(_type))
                {
                    case TypeCode.Boolean:
                        return data.AsBoolean();
                    case TypeCode.Char:
                        return checked((char)data.AsUInt64());
                    case TypeCode.SByte:
                        return checked((sbyte)data.AsInt64());
                    case TypeCode.Int16:
                        return checked((short)data.AsInt64());
                    case TypeCode.Int32:
                        return checked((int)data.AsInt64());
                    case TypeCode.Int64:
                        return data.AsInt64();
                    case TypeCode.Byte:
                        return checked((byte)data.AsUInt64());
                    case TypeCode.UInt16:
                        return checked((ushort)data.AsUInt64());
                    case TypeCode.UInt32:
                        return checked((uint)data.AsUInt64());
                    case TypeCode.UInt64:
                        return data.AsUInt64();
                    case TypeCode.Single:
                        return data.AsSingle();
                    case TypeCode.Double:
                        return data.AsDouble();
                    case TypeCode.Decimal:
                        return data.IsString
                            ? decimal.Parse(data.AsString(), NumberStyles.Float, CultureInfo.InvariantCulture)
                            : (decimal)data.AsDouble();
                    case TypeCode.String:
                        return data.AsString();
                    case TypeCode.DateTime:
                        return DateTime.FromBinary(data.AsInt64());
                }
                if (_type == typeof(TimeSpan))
                    return new TimeSpan(data.AsInt64());
                if (_type == typeof(Guid))
                    return data.IsString ? new Guid(data.AsString()) : new Guid(data.AsBinary());
                if (_type == typeof(Color))
                    return Color.FromArgb(data.AsInt32());
                if (_type == typeof(IntPtr))
                    return new IntPtr(data.AsInt64());
                if (_type == typeof(UIntPtr))
                    return new UIntPtr(data.AsUInt64());
            }
            catch (InvalidOperationException ex)
            {
                throw Mismatch(_type, unpacker, ex);
            }
            catch (OverflowException ex)
            {
                throw Mismatch(_type, unpacker, ex);
            }
            catch (FormatException ex)
            {
                throw Mismatch(_type, unpacker, ex);
            }
            catch (ArgumentException ex)
            {
                throw Mismatch(_type, unpacker, ex);
            }
            throw SerializationExceptions.NewTypeCannotDeserialize(_type);
        }
    }

    internal sealed class BinaryCodec : Codec
    {
        internal override void Pack(Packer packer, object value)
        {
            packer.WriteBinary((byte[])value);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            if (unpacker.IsArrayHeader)
            {
                // Also accept an array of small integers.
                int count = BuiltInSerializers.CheckedCount(unpacker.ItemsCount);
                byte[] bytes = new byte[count];
                for (int i = 0; i < count; i++)
                {
                    unpacker.ReadRequired();
                    bytes[i] = checked((byte)unpacker.LastReadData.AsUInt64());
                }
                return bytes;
            }
            try
            {
                return unpacker.LastReadData.AsBinary();
            }
            catch (InvalidOperationException ex)
            {
                throw Mismatch(typeof(byte[]), unpacker, ex);
            }
        }
    }

    /// <summary>Enums are written by name (as Enum.ToString gives it) and read from a name or a number.</summary>
    internal sealed class EnumCodec : Codec
    {
        private readonly Type _type;

        public EnumCodec(Type type)
        {
            _type = type;
        }

        internal override void Pack(Packer packer, object value)
        {
            packer.WriteString(value.ToString());
        }

        internal override object Unpack(Unpacker unpacker)
        {
            MessagePackObject data = unpacker.LastReadData;
            try
            {
                if (data.IsString)
                    return Enum.Parse(_type, data.AsString());
                if (data.IsInteger && !unpacker.IsArrayHeader && !unpacker.IsMapHeader)
                    return Enum.ToObject(_type, data.AsInt64());
            }
            catch (ArgumentException ex)
            {
                throw Mismatch(_type, unpacker, ex);
            }
            throw Mismatch(_type, unpacker, null);
        }
    }

    internal sealed class NullableCodec : Codec
    {
        private readonly Type _underlying;
        private readonly SerializationContext _context;

        public NullableCodec(Type underlying, SerializationContext context)
        {
            _underlying = underlying;
            _context = context;
        }

        internal override void Pack(Packer packer, object value)
        {
            // A boxed Nullable<T> with a value is a boxed T.
            _context.Serializers.Get(_underlying).PackTo(packer, value);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            return _context.Serializers.Get(_underlying).UnpackFrom(unpacker);
        }
    }

    internal sealed class MessagePackObjectCodec : Codec
    {
        internal override void Pack(Packer packer, object value)
        {
            WriteTree(packer, (MessagePackObject)value);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            return unpacker.ReadCurrentTree();
        }

        internal static void WriteTree(Packer packer, MessagePackObject data)
        {
            object value = data.Value;
            if (value == null)
            {
                packer.WriteNil();
                return;
            }
            if (value is bool)
            {
                packer.WriteBoolean((bool)value);
                return;
            }
            if (value is long)
            {
                packer.WriteInt64((long)value);
                return;
            }
            if (value is ulong)
            {
                packer.WriteUInt64((ulong)value);
                return;
            }
            if (value is float)
            {
                packer.WriteSingle((float)value);
                return;
            }
            if (value is double)
            {
                packer.WriteDouble((double)value);
                return;
            }
            string s = value as string;
            if (s != null)
            {
                packer.WriteString(s);
                return;
            }
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                packer.WriteBinary(bytes);
                return;
            }
            List<MessagePackObject> list = value as List<MessagePackObject>;
            if (list != null)
            {
                packer.EnterNested();
                packer.WriteArrayHeader(list.Count);
                foreach (MessagePackObject item in list)
                    WriteTree(packer, item);
                packer.LeaveNested();
                return;
            }
            Dictionary<MessagePackObject, MessagePackObject> map = (Dictionary<MessagePackObject, MessagePackObject>)value;
            packer.EnterNested();
            packer.WriteMapHeader(map.Count);
            foreach (KeyValuePair<MessagePackObject, MessagePackObject> entry in map)
            {
                WriteTree(packer, entry.Key);
                WriteTree(packer, entry.Value);
            }
            packer.LeaveNested();
        }
    }

    /// <summary>
    /// For members declared as <c>object</c>: packs the value by its runtime type; unpacks to
    /// a MessagePackObject (null for nil), since the stream does not name the type.
    /// </summary>
    internal sealed class DynamicCodec : Codec
    {
        private readonly SerializationContext _context;

        public DynamicCodec(SerializationContext context)
        {
            _context = context;
        }

        internal override void Pack(Packer packer, object value)
        {
            Type type = value.GetType();
            if (type == typeof(object))
            {
                packer.WriteMapHeader(0);
                return;
            }
            if (value is MessagePackObject)
            {
                MessagePackObjectCodec.WriteTree(packer, (MessagePackObject)value);
                return;
            }
            _context.Serializers.Get(type).PackTo(packer, value);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            return unpacker.ReadCurrentTree();
        }
    }

    internal sealed class ArrayCodec : Codec
    {
        private readonly Type _elementType;
        private readonly SerializationContext _context;

        public ArrayCodec(Type elementType, SerializationContext context)
        {
            _elementType = elementType;
            _context = context;
        }

        internal override void Pack(Packer packer, object value)
        {
            Array array = (Array)value;
            MessagePackSerializer element = _context.Serializers.Get(_elementType);
            packer.WriteArrayHeader(array.Length);
            foreach (object item in array)
                BuiltInSerializers.PackValue(packer, element, item);
        }

        internal override object Unpack(Unpacker unpacker)
        {
            if (!unpacker.IsArrayHeader)
                throw Mismatch(_elementType.MakeArrayType(), unpacker, null);
            MessagePackSerializer element = _context.Serializers.Get(_elementType);
            int count = BuiltInSerializers.CheckedCount(unpacker.ItemsCount);
            Array array = Array.CreateInstance(_elementType, count);
            for (int i = 0; i < count; i++)
            {
                unpacker.ReadRequired();
                array.SetValue(BuiltInSerializers.UnpackValue(unpacker, element), i);
            }
            return array;
        }
    }

    /// <summary>
    /// Lists and other collections with an Add method (generic or not), written as arrays.
    /// An interface type is filled as List&lt;T&gt; (HashSet&lt;T&gt; for ISet&lt;T&gt;).
    /// </summary>
    internal sealed class ListCodec : Codec
    {
        private readonly Type _type;
        private readonly Type _elementType;
        private readonly Type _concreteType;
        private readonly MethodInfo _add;
        private readonly SerializationContext _context;

        private ListCodec(Type type, Type elementType, Type concreteType, MethodInfo add, SerializationContext context)
        {
            _type = type;
            _elementType = elementType;
            _concreteType = concreteType;
            _add = add;
            _context = context;
        }

        public static Codec TryCreate(Type type, SerializationContext context)
        {
            if (type == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(type))
                return null;

            Type enumerable = FindGeneric(type, typeof(IEnumerable<>));
            Type elementType = enumerable != null ? enumerable.GetGenericArguments()[0] : typeof(object);

            Type concrete = type;
            if (type.IsInterface || type.IsAbstract)
            {
                if (enumerable == null)
                    concrete = typeof(ArrayList);
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ISet<>))
                    concrete = typeof(HashSet<>).MakeGenericType(elementType);
                else
                    concrete = typeof(List<>).MakeGenericType(elementType);
                if (!type.IsAssignableFrom(concrete))
                    return null;
            }

            MethodInfo add = concrete.GetMethod("Add", BindingFlags.Instance | BindingFlags.Public, null, new[] { elementType }, null);
            if (add == null && typeof(IList).IsAssignableFrom(concrete))
                add = typeof(IList).GetMethod("Add");
            if (add == null || !BuiltInSerializers.HasDefaultConstructor(concrete))
                return null;

            return new ListCodec(type, elementType, concrete, add, context);
        }

        internal static Type FindGeneric(Type type, Type definition)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == definition)
                return type;
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == definition);
        }

        internal override void Pack(Packer packer, object value)
        {
            MessagePackSerializer element = _context.Serializers.Get(_elementType);
            ICollection collection = value as ICollection;
            List<object> items = null;
            int count;
            if (collection != null)
            {
                count = collection.Count;
            }
            else
            {
                items = ((IEnumerable)value).Cast<object>().ToList();
                count = items.Count;
            }
            packer.WriteArrayHeader(count);
            int written = 0;
            foreach (object item in (IEnumerable)items ?? (IEnumerable)value)
            {
                BuiltInSerializers.PackValue(packer, element, item);
                written++;
            }
            if (written != count)
                throw new SerializationException("The collection '" + _type + "' changed while it was packed.");
        }

        internal override object Unpack(Unpacker unpacker)
        {
            object collection = BuiltInSerializers.CreateInstance(_concreteType);
            Fill(unpacker, collection, _add);
            return collection;
        }

        internal override bool UnpackInto(Unpacker unpacker, object existing)
        {
            MethodInfo add = existing.GetType() == _concreteType ? _add : null;
            if (add == null)
            {
                add = existing.GetType().GetMethod("Add", BindingFlags.Instance | BindingFlags.Public, null, new[] { _elementType }, null);
                if (add == null)
                    return false;
            }
            MethodInfo clear = existing.GetType().GetMethod("Clear", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            if (clear != null)
                clear.Invoke(existing, null);
            Fill(unpacker, existing, add);
            return true;
        }

        private void Fill(Unpacker unpacker, object collection, MethodInfo add)
        {
            if (!unpacker.IsArrayHeader)
                throw Mismatch(_type, unpacker, null);
            MessagePackSerializer element = _context.Serializers.Get(_elementType);
            long count = unpacker.ItemsCount;
            object[] argument = new object[1];
            for (long i = 0; i < count; i++)
            {
                unpacker.ReadRequired();
                argument[0] = BuiltInSerializers.UnpackValue(unpacker, element);
                add.Invoke(collection, argument);
            }
        }
    }

    /// <summary>Dictionaries (generic or not), written as maps. An interface type is filled as Dictionary&lt;K,V&gt;.</summary>
    internal sealed class DictionaryCodec : Codec
    {
        private readonly Type _type;
        private readonly Type _keyType;
        private readonly Type _valueType;
        private readonly Type _concreteType;
        private readonly SerializationContext _context;

        private DictionaryCodec(Type type, Type keyType, Type valueType, Type concreteType, SerializationContext context)
        {
            _type = type;
            _keyType = keyType;
            _valueType = valueType;
            _concreteType = concreteType;
            _context = context;
        }

        public static Codec TryCreate(Type type, SerializationContext context)
        {
            Type generic = ListCodec.FindGeneric(type, typeof(IDictionary<,>));
            if (generic == null && !typeof(IDictionary).IsAssignableFrom(type))
                return null;

            Type keyType = typeof(object);
            Type valueType = typeof(object);
            if (generic != null)
            {
                Type[] arguments = generic.GetGenericArguments();
                keyType = arguments[0];
                valueType = arguments[1];
            }

            Type concrete = type;
            if (type.IsInterface || type.IsAbstract)
            {
                concrete = generic != null ? typeof(Dictionary<,>).MakeGenericType(keyType, valueType) : typeof(Hashtable);
                if (!type.IsAssignableFrom(concrete))
                    return null;
            }
            if (!BuiltInSerializers.HasDefaultConstructor(concrete))
                return null;
            if (generic == null && !typeof(IDictionary).IsAssignableFrom(concrete))
                return null;

            return new DictionaryCodec(type, keyType, valueType, concrete, context);
        }

        internal override void Pack(Packer packer, object value)
        {
            MessagePackSerializer key = _context.Serializers.Get(_keyType);
            MessagePackSerializer item = _context.Serializers.Get(_valueType);
            List<KeyValuePair<object, object>> entries = Entries(value);
            packer.WriteMapHeader(entries.Count);
            foreach (KeyValuePair<object, object> entry in entries)
            {
                BuiltInSerializers.PackValue(packer, key, entry.Key);
                BuiltInSerializers.PackValue(packer, item, entry.Value);
            }
        }

        internal override object Unpack(Unpacker unpacker)
        {
            object dictionary = BuiltInSerializers.CreateInstance(_concreteType);
            Fill(unpacker, dictionary);
            return dictionary;
        }

        internal override bool UnpackInto(Unpacker unpacker, object existing)
        {
            Clear(existing);
            Fill(unpacker, existing);
            return true;
        }

        private List<KeyValuePair<object, object>> Entries(object dictionary)
        {
            List<KeyValuePair<object, object>> entries = new List<KeyValuePair<object, object>>();
            IDictionary plain = dictionary as IDictionary;
            if (plain != null)
            {
                foreach (DictionaryEntry entry in plain)
                    entries.Add(new KeyValuePair<object, object>(entry.Key, entry.Value));
                return entries;
            }
            PropertyInfo keyProperty = null;
            PropertyInfo valueProperty = null;
            foreach (object pair in (IEnumerable)dictionary)
            {
                if (keyProperty == null)
                {
                    keyProperty = pair.GetType().GetProperty("Key");
                    valueProperty = pair.GetType().GetProperty("Value");
                }
                entries.Add(new KeyValuePair<object, object>(keyProperty.GetValue(pair, null), valueProperty.GetValue(pair, null)));
            }
            return entries;
        }

        private void Clear(object dictionary)
        {
            IDictionary plain = dictionary as IDictionary;
            if (plain != null)
            {
                plain.Clear();
                return;
            }
            Type collection = typeof(ICollection<>).MakeGenericType(typeof(KeyValuePair<,>).MakeGenericType(_keyType, _valueType));
            collection.GetMethod("Clear").Invoke(dictionary, null);
        }

        private void Fill(Unpacker unpacker, object dictionary)
        {
            if (!unpacker.IsMapHeader)
                throw Mismatch(_type, unpacker, null);
            MessagePackSerializer key = _context.Serializers.Get(_keyType);
            MessagePackSerializer item = _context.Serializers.Get(_valueType);
            IDictionary plain = dictionary as IDictionary;
            PropertyInfo indexer = plain == null
                ? typeof(IDictionary<,>).MakeGenericType(_keyType, _valueType).GetProperty("Item")
                : null;
            long count = unpacker.ItemsCount;
            for (long i = 0; i < count; i++)
            {
                unpacker.ReadRequired();
                object k = BuiltInSerializers.UnpackValue(unpacker, key);
                unpacker.ReadRequired();
                object v = BuiltInSerializers.UnpackValue(unpacker, item);
                if (k == null)
                    throw new SerializationException("A key of '" + _type + "' is nil.");
                if (plain != null)
                    plain[k] = v;
                else
                    indexer.SetValue(dictionary, v, new[] { k });
            }
        }
    }
}
