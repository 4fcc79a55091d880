/*
 * Groups pin records under a string Id; a new instance gets a GUID Id and an empty list.
 */
using System;

using System.Xml.Serialization;
using MongoRepository;

using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    public class RevPinData : IEntity
    {
        public RevPinData() {
            Id = Guid.NewGuid().ToString();
            Pins = new List<PinData>();
        }

        public RevPinData(RevPinData rpd) {
            Id = rpd.Id;
            // Same list reference as the source, not a copy.
            Pins = rpd.Pins;
        }
        public string Id { get; set;}
        public List<PinData> Pins { get; set;}
    }
}
