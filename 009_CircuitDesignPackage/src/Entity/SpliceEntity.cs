/*
 * Defines the splice pin container, which starts as a Splice type with one pin already counted and
 * can be copied under a new Id.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class SpliceEntity : PinContainerEntity
    {
        /// <summary>
        /// The base default constructor runs first and sets Type to -1 and NumOfPinCreated to 0.
        /// This constructor then replaces those values.
        /// </summary>
        public SpliceEntity()
        {
            this.Type = (int)EntityType.Splice;
            this.NumOfPinCreated = 1;
        }

        public SpliceEntity(SpliceEntity se) : base(se)
        {
            this.Type = se.Type;
        }

        /// <summary>
        /// The copy keeps the pins, counters and type but gets a freshly generated Id.
        /// </summary>
        public override EntityPack Copy()
        {
            return new SpliceEntity(this) { Id = Generator.NewId() };
        }
    }
}
