/*
 * Pairs an entity id with an integer count; the constructor stores both exactly as given, without
 * checks.
 */
namespace CircuitDesignPackage.Manager
{
    using CircuitDesignPackage.Document;
    using MsgPack.Serialization;
    using MongoDB.Bson.Serialization.Attributes;

    public class PinCounter : ICircuitEntity
    {
        public PinCounter(string entityId, int count)
        {
            Id = entityId;
            Count = count;
        }

        public string Id { get; set; }

        public int Count { get; set; }
    }
}
