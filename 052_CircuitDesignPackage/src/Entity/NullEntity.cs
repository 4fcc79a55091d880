/*
 * Placeholder entity that carries only a type code, -1 by default, and inherits the base Copy that
 * returns null.
 */
using System;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class NullEntity : EntityPack
    {
        public NullEntity() : base()
        {
            Type = -1;
        }

        public NullEntity(EntityType ce)
        {
            Type = (int)ce;
        }
    }
}
