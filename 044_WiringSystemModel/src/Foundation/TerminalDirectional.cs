/*
 * A MongoRepository entity recording a direction string for one pin number of a part, identified
 * by its internal number. A new record has a generated ObjectId and empty strings elsewhere.
 */
using MongoDB.Bson;
using MongoRepository;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Model.Foundation
{
    public class TerminalDirectional : IEntity
    {
        public string Id { get; set; }

        public string InternalNumber { get; set; }

        public string PinNumber { get; set; }

        public string Direction { get; set; }

        public TerminalDirectional()
        {
            Id = ObjectId.GenerateNewId().ToString();
            InternalNumber = "";
            PinNumber = "";
            Direction = "";
        }
    }
}
