// Stand-in for MongoRepository (not the real library): IEntity, IEntity<TKey>, the Entity
// base class and the CollectionName attribute, written from the calls this project makes.
using System;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.IdGenerators;

namespace MongoRepository
{
    /// <summary>
    /// A stored object; Id is its _id.
    /// </summary>
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }

    /// <summary>
    /// A stored object with a string id.
    /// </summary>
    public interface IEntity : IEntity<string>
    {
    }

    /// <summary>
    /// Base class whose Id, when empty on insert or save, is filled with a new ObjectId in its
    /// 24-character string form. Unknown stored fields are ignored on reading.
    /// </summary>
    [BsonIgnoreExtraElements(Inherited = true)]
    public abstract class Entity : IEntity
    {
        [BsonId(IdGenerator = typeof(StringObjectIdGenerator))]
        public virtual string Id { get; set; }
    }

    /// <summary>
    /// Names the collection of an entity class in place of the class's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class CollectionName : Attribute
    {
        public CollectionName(string value)
        {
            Name = value;
        }

        public virtual string Name { get; private set; }
    }
}
