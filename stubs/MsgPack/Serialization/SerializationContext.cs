// Stand-in for MsgPack.Cli (not the real library): SerializationContext, SerializationMethod and the serializer repository, written from the calls this project makes.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
    /// <summary>How objects are laid out: arrays ordered by member id, or maps keyed by member name.</summary>
    public enum SerializationMethod
    {
        Array = 0,
        Map = 1
    }

    /// <summary>Settings and the serializers (registered and built) used by the serializers made from it.</summary>
    public sealed class SerializationContext
    {
        private static readonly SerializationContext DefaultContext = new SerializationContext();

        private readonly SerializerRepository _serializers;

        public SerializationContext()
        {
            _serializers = new SerializerRepository(this);
        }

        /// <summary>The context used when none is given (array layout unless changed).</summary>
        public static SerializationContext Default
        {
            get { return DefaultContext; }
        }

        public SerializerRepository Serializers
        {
            get { return _serializers; }
        }

        public SerializationMethod SerializationMethod { get; set; }
    }

    /// <summary>
    /// The serializers of one context by target type: those registered by the program and
    /// those built on demand for other types.
    /// </summary>
    public sealed class SerializerRepository
    {
        private readonly SerializationContext _owner;
        private readonly Dictionary<Type, MessagePackSerializer> _serializers = new Dictionary<Type, MessagePackSerializer>();
        private readonly object _sync = new object();

        internal SerializerRepository(SerializationContext owner)
        {
            _owner = owner;
        }

        /// <summary>Adds a serializer for T unless one is already there; returns whether it was added.</summary>
        public bool Register<T>(MessagePackSerializer<T> serializer)
        {
            if (serializer == null)
                throw new ArgumentNullException("serializer");
            lock (_sync)
            {
                if (_serializers.ContainsKey(typeof(T)))
                    return false;
                _serializers.Add(typeof(T), serializer);
                return true;
            }
        }

        /// <summary>Sets the serializer for T, replacing any serializer registered or built before.</summary>
        public void RegisterOverride<T>(MessagePackSerializer<T> serializer)
        {
            if (serializer == null)
                throw new ArgumentNullException("serializer");
            lock (_sync)
            {
                _serializers[typeof(T)] = serializer;
            }
        }

        internal MessagePackSerializer Get(Type type)
        {
            MessagePackSerializer serializer;
            lock (_sync)
            {
                if (_serializers.TryGetValue(type, out serializer))
                    return serializer;
            }

            serializer = BuiltInSerializers.Create(type, _owner);

            lock (_sync)
            {
                MessagePackSerializer existing;
                if (_serializers.TryGetValue(type, out existing))
                    return existing;
                _serializers.Add(type, serializer);
                return serializer;
            }
        }
    }
}
