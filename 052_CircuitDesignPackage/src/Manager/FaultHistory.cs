/*
 * Pairs an entity id with a user id and a message hint. The parameterless constructor sets all
 * three to empty strings; the other stores the arguments as given, nulls included.
 */
namespace CircuitDesignPackage.Manager
{
    using CircuitDesignPackage.Document;
    using System;
    using MongoDB.Bson.Serialization.Attributes;

    public class FaultHistory : ICircuitEntity
    {
        public FaultHistory()
        {
            Id = String.Empty;
            UserId = String.Empty;
            MessageHint = String.Empty;
        }

        public FaultHistory(string id, string userId, string message)
        {
            Id = id;
            UserId = userId;
            MessageHint = message;
        }
        public string Id { get; set; }

        public string UserId { get; set; }

        public string MessageHint { get; set; }
    }
}
