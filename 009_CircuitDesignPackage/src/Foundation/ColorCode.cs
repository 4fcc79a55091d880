/*
 * Holds a color string and its description under an Id. The Id is generated when the object is
 * built.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class ColorCode : ICircuitEntity
    {
        /// <summary>
        /// Color and Description start as empty strings, not null.
        /// </summary>
        public ColorCode()
        {
            this.Id = Generator.NewId();
            this.Color = string.Empty;
            this.Description = string.Empty;
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Color { get; set; }

        /// <summary>
        /// used for pattern color code
        /// </summary>
        [MessagePackMember(3)]
        public string Description { get; set; }
    }
}
