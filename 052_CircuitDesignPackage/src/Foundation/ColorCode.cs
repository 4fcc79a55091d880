/*
 * Color code record serialized at MessagePack keys 1 to 3; each new instance gets an Id from
 * Generator.NewId, while Color and Description start empty.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class ColorCode : ICircuitEntity
    {
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Color { get; set; }

        [MessagePackMember(3)]
        public string Description { get; set; }

        public ColorCode()
        {
            Id = Generator.NewId();
            Color = string.Empty;
            Description = string.Empty;
        }
    }
}
