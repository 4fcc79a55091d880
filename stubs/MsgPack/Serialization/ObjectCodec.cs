// Stand-in for MsgPack.Cli (not the real library): the serializer built for a class or struct from its members, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Packs an object by its members. Members: those marked [MessagePackMember] (public or
    /// not, inherited ones included); when none is marked, every public read/write property
    /// and public writable field, numbered in name order. Array layout: an array of
    /// (highest id + 1) items, member id = index, nil in unused slots. Map layout: member name
    /// to value. Either layout is accepted when unpacking; unknown entries are skipped and
    /// missing ones keep the value the constructor gave. A type implementing IUnpackable is
    /// always written in the array layout and read by its UnpackFromMessage.
    /// </summary>
    internal sealed class ObjectCodec : Codec
    {
        private readonly Type _type;
        private readonly SerializationContext _context;
        private readonly Member[] _members;
        private readonly Member[] _byId;
        private readonly Dictionary<string, Member> _byName;
        private readonly bool _selfUnpacking;

        public ObjectCodec(Type type, SerializationContext context)
        {
            _type = type;
            _context = context;
            if (!BuiltInSerializers.HasDefaultConstructor(type))
                throw new SerializationException("Cannot serialize '" + type + "' type: it has no default constructor.");

            _selfUnpacking = typeof(IUnpackable).IsAssignableFrom(type);
            _members = FindMembers(type);
            int maxId = _members.Length == 0 ? -1 : _members.Max(m => m.Id);
            _byId = new Member[maxId + 1];
            _byName = new Dictionary<string, Member>(StringComparer.Ordinal);
            foreach (Member member in _members)
            {
                if (_byId[member.Id] != null)
                    throw new SerializationException("Cannot serialize '" + type + "' type: members '" + _byId[member.Id].Name
                        + "' and '" + member.Name + "' have the same MessagePackMember id " + member.Id + ".");
                _byId[member.Id] = member;
                _byName[member.Name] = member;
            }
        }

        /// <summary>
        /// This stub never checks for IPackable, so a type implementing IUnpackable is still packed
        /// member by member in the array layout, and other types go through the member loops below;
        /// MsgPack.Cli instead hands a type that implements IPackable to that type's own
        /// PackToMessage.
        /// </summary>
        internal override void Pack(Packer packer, object value)
        {
            if (_context.SerializationMethod == SerializationMethod.Map && !_selfUnpacking)
            {
                packer.WriteMapHeader(_members.Length);
                foreach (Member member in _members)
                {
                    packer.WriteString(member.Name);
                    BuiltInSerializers.PackValue(packer, member.GetSerializer(_context), member.GetValue(value));
                }
                return;
            }

            packer.WriteArrayHeader(_byId.Length);
            foreach (Member member in _byId)
            {
                if (member == null)
                    packer.WriteNil();
                else
                    BuiltInSerializers.PackValue(packer, member.GetSerializer(_context), member.GetValue(value));
            }
        }

        internal override object Unpack(Unpacker unpacker)
        {
            object instance = BuiltInSerializers.CreateInstance(_type);

            if (_selfUnpacking)
            {
                ((IUnpackable)instance).UnpackFromMessage(unpacker);
                return instance;
            }

            long count = unpacker.ItemsCount;
            if (unpacker.IsArrayHeader)
            {
                for (long i = 0; i < count; i++)
                {
                    unpacker.ReadRequired();
                    Member member = i < _byId.Length ? _byId[i] : null;
                    if (member == null)
                        unpacker.SkipCurrent();
                    else
                        instance = member.Unpack(unpacker, instance, _context);
                }
                return instance;
            }

            if (unpacker.IsMapHeader)
            {
                for (long i = 0; i < count; i++)
                {
                    unpacker.ReadRequired();
                    Member member = null;
                    if (unpacker.LastReadData.IsString && !unpacker.IsArrayHeader && !unpacker.IsMapHeader)
                        _byName.TryGetValue(unpacker.LastReadData.AsString(), out member);
                    else
                        unpacker.SkipCurrent();
                    unpacker.ReadRequired();
                    if (member == null)
                        unpacker.SkipCurrent();
                    else
                        instance = member.Unpack(unpacker, instance, _context);
                }
                return instance;
            }

            throw Mismatch(_type, unpacker, null);
        }

        private static Member[] FindMembers(Type type)
        {
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            List<Member> marked = new List<Member>();
            HashSet<string> seen = new HashSet<string>(StringComparer.Ordinal);
            for (Type current = type; current != null && current != typeof(object) && current != typeof(ValueType); current = current.BaseType)
            {
                foreach (PropertyInfo property in current.GetProperties(declared))
                {
                    if (property.GetIndexParameters().Length > 0 || !seen.Add(property.Name))
                        continue;
                    MessagePackMemberAttribute attribute = (MessagePackMemberAttribute)Attribute.GetCustomAttribute(property, typeof(MessagePackMemberAttribute), true);
                    if (attribute != null)
                        marked.Add(new Member(attribute.Id, property.Name, property.PropertyType, property, null));
                }
                foreach (FieldInfo field in current.GetFields(declared))
                {
                    if (!seen.Add(field.Name))
                        continue;
                    MessagePackMemberAttribute attribute = (MessagePackMemberAttribute)Attribute.GetCustomAttribute(field, typeof(MessagePackMemberAttribute), true);
                    if (attribute != null)
                        marked.Add(new Member(attribute.Id, field.Name, field.FieldType, null, field));
                }
            }
            if (marked.Count > 0)
                return marked.OrderBy(m => m.Id).ToArray();

            List<Member> implicitMembers = new List<Member>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.GetIndexParameters().Length == 0 && property.GetGetMethod() != null && property.GetSetMethod() != null)
                    implicitMembers.Add(new Member(0, property.Name, property.PropertyType, property, null));
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!field.IsInitOnly && !field.IsNotSerialized)
                    implicitMembers.Add(new Member(0, field.Name, field.FieldType, null, field));
            }
            implicitMembers = implicitMembers
                .GroupBy(m => m.Name, StringComparer.Ordinal).Select(g => g.First())
                .OrderBy(m => m.Name, StringComparer.Ordinal).ToList();
            for (int i = 0; i < implicitMembers.Count; i++)
                implicitMembers[i].Id = i;
            return implicitMembers.ToArray();
        }

        private sealed class Member
        {
            private readonly PropertyInfo _property;
            private readonly FieldInfo _field;
            private MessagePackSerializer _serializer;

            public Member(int id, string name, Type type, PropertyInfo property, FieldInfo field)
            {
                Id = id;
                Name = name;
                Type = type;
                _property = property;
                _field = field;
            }

            public int Id { get; set; }

            public string Name { get; private set; }

            public Type Type { get; private set; }

            private bool CanWrite
            {
                get { return _field != null ? !_field.IsInitOnly : _property.GetSetMethod(true) != null; }
            }

            // Looked up on first use, so that serializers registered after this type's
            // serializer was built (e.g. for interface members) are found.
            public MessagePackSerializer GetSerializer(SerializationContext context)
            {
                MessagePackSerializer serializer = _serializer;
                if (serializer == null)
                {
                    serializer = MessagePackSerializer.Get(Type, context);
                    _serializer = serializer;
                }
                return serializer;
            }

            public object GetValue(object instance)
            {
                try
                {
                    return _field != null ? _field.GetValue(instance) : _property.GetValue(instance, null);
                }
                catch (TargetInvocationException ex)
                {
                    throw new SerializationException("Getting '" + Name + "' failed: " + ex.InnerException.Message, ex.InnerException);
                }
            }

            /// <summary>Reads the current value into the member; returns the (possibly boxed struct) instance.</summary>
            public object Unpack(Unpacker unpacker, object instance, SerializationContext context)
            {
                MessagePackSerializer serializer = GetSerializer(context);
                int level = unpacker.CurrentLevel;
                if (!CanWrite)
                {
                    // A read-only collection member is filled in place; other read-only members are skipped.
                    object existing = GetValue(instance);
                    Codec codec = CodecOf(serializer);
                    if (existing != null && codec != null && !unpacker.LastReadData.IsNil && codec.UnpackInto(unpacker, existing))
                        unpacker.SkipRest(level);
                    else
                        unpacker.SkipCurrent();
                    return instance;
                }

                object value = serializer.UnpackFrom(unpacker);
                unpacker.SkipRest(level);
                try
                {
                    if (_field != null)
                        _field.SetValue(instance, value);
                    else
                        _property.SetValue(instance, value, null);
                }
                catch (TargetInvocationException ex)
                {
                    throw new SerializationException("Setting '" + Name + "' failed: " + ex.InnerException.Message, ex.InnerException);
                }
                return instance;
            }

            private static Codec CodecOf(MessagePackSerializer serializer)
            {
                PropertyInfo codec = serializer.GetType().GetProperty("Codec", BindingFlags.Instance | BindingFlags.NonPublic);
                return codec == null ? null : codec.GetValue(serializer, null) as Codec;
            }
        }
    }
}
