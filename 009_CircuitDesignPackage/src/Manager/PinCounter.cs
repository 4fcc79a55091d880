/*
 * Stores a count under the id of an entity. There is no parameterless constructor, so both values
 * must be given on creation.
 */
using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using MongoRepository;

namespace CircuitDesignPackage.Manager
{
    public class PinCounter : ICircuitEntity
    {
        string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        int _count;
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public PinCounter(string entityId, int count)
        {
            Id = entityId;
            Count = count;
        }
    }
}
