/*
 * Harness code record. The two-argument constructor uses the name as the Id, so two codes with the
 * same name share one Id, while the parameterless constructor leaves all three strings empty.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class HarnessCode : ICircuitEntity
    {
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Name { get; set; }

        [MessagePackMember(3)]
        public string Description { get; set; }

        public HarnessCode()
        {
            Id = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
        }

        public HarnessCode(string name, string description)
        {
            Id = name;
            Name = name;
            Description = description;
        }
    }
}
