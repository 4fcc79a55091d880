// Stand-in for MsgPack.Cli (not the real library): SerializationExceptions, factory of the serialization errors, written from the calls this project makes.
using System;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    public static class SerializationExceptions
    {
        public static Exception NewTypeCannotSerialize(Type type)
        {
            return new SerializationException("Cannot serialize '" + type + "' type.");
        }

        public static Exception NewTypeCannotDeserialize(Type type)
        {
            return new SerializationException("Cannot deserialize '" + type + "' type.");
        }

        public static Exception NewUnexpectedEndOfStream()
        {
            return new SerializationException("Stream unexpectedly ends.");
        }
    }
}
