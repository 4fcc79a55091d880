// Stand-in for MsgPack.Cli (not the real library): MessagePackSerializer and MessagePackSerializer<T>, written from the calls this project makes.
using System;
using System.IO;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    /// <summary>
    /// A serializer of one target type, untyped view. Get returns the serializer of a type
    /// from a context: the registered one, or one built from the type's members.
    /// </summary>
    public abstract class MessagePackSerializer : IMessagePackSerializer
    {
        protected MessagePackSerializer(SerializationContext ownerContext)
        {
            OwnerContext = ownerContext ?? SerializationContext.Default;
        }

        public SerializationContext OwnerContext { get; private set; }

        internal abstract Type TargetType { get; }

        public static MessagePackSerializer<T> Get<T>()
        {
            return Get<T>(SerializationContext.Default);
        }

        public static MessagePackSerializer<T> Get<T>(SerializationContext context)
        {
            return (MessagePackSerializer<T>)Get(typeof(T), context);
        }

        public static MessagePackSerializer Get(Type targetType, SerializationContext context)
        {
            if (targetType == null)
                throw new ArgumentNullException("targetType");
            if (context == null)
                throw new ArgumentNullException("context");
            return context.Serializers.Get(targetType);
        }

        /// <summary>Writes the object as one MessagePack value to the stream.</summary>
        public void Pack(Stream stream, object objectTree)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            Packer packer = new Packer(stream);
            PackTo(packer, objectTree);
            packer.Flush();
        }

        /// <summary>Writes the object as the next value of the packer.</summary>
        public void PackTo(Packer packer, object objectTree)
        {
            if (packer == null)
                throw new ArgumentNullException("packer");
            if (objectTree == null)
            {
                packer.WriteNil();
                return;
            }
            if (!TargetType.IsInstanceOfType(objectTree))
                throw new ArgumentException("'" + objectTree.GetType() + "' is not compatible with '" + TargetType + "'.", "objectTree");
            PackObject(packer, objectTree);
        }

        /// <summary>Reads the value the unpacker is positioned on (it has been read already).</summary>
        public object UnpackFrom(Unpacker unpacker)
        {
            return UnpackObject(unpacker);
        }

        internal abstract void PackObject(Packer packer, object objectTree);

        internal abstract object UnpackObject(Unpacker unpacker);
    }

    /// <summary>
    /// A serializer of T. Custom serializers derive from it and implement PackToCore (write
    /// one value; null never reaches it) and UnpackFromCore (read the value the unpacker is
    /// positioned on; nil never reaches it).
    /// </summary>
    public abstract class MessagePackSerializer<T> : MessagePackSerializer
    {
        protected MessagePackSerializer(SerializationContext ownerContext)
            : base(ownerContext)
        {
        }

        internal override Type TargetType
        {
            get { return typeof(T); }
        }

        public void Pack(Stream stream, T objectTree)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            Packer packer = new Packer(stream);
            PackTo(packer, objectTree);
            packer.Flush();
        }

        /// <summary>Reads one value from the stream (which is left open).</summary>
        public T Unpack(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            Unpacker unpacker = new Unpacker(stream);
            if (!unpacker.Read())
                throw SerializationExceptions.NewUnexpectedEndOfStream();
            return UnpackFrom(unpacker);
        }

        public void PackTo(Packer packer, T objectTree)
        {
            if (packer == null)
                throw new ArgumentNullException("packer");
            if (objectTree == null)
            {
                packer.WriteNil();
                return;
            }
            packer.EnterNested();
            try
            {
                PackToCore(packer, objectTree);
            }
            finally
            {
                packer.LeaveNested();
            }
        }

        public new T UnpackFrom(Unpacker unpacker)
        {
            if (unpacker == null)
                throw new ArgumentNullException("unpacker");
            if (unpacker.LastReadData.IsNil && !unpacker.IsArrayHeader && !unpacker.IsMapHeader)
            {
                if (default(T) == null)
                    return default(T);
                throw new SerializationException("Cannot unpack nil as '" + typeof(T) + "'.");
            }
            return UnpackFromCore(unpacker);
        }

        protected abstract void PackToCore(Packer packer, T objectTree);

        protected abstract T UnpackFromCore(Unpacker unpacker);

        internal override void PackObject(Packer packer, object objectTree)
        {
            PackTo(packer, (T)objectTree);
        }

        internal override object UnpackObject(Unpacker unpacker)
        {
            return UnpackFrom(unpacker);
        }
    }
}
