/*
 * Harness code record with an Id, name and description, stored through MongoRepository and
 * serialized with MessagePack.
 */
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class HarnessCode:Document.ICircuitEntity,IEntity
    {
        public HarnessCode()
        {
            // All three strings start empty rather than null.
            Id = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
        }

        public HarnessCode(string name,string description)
        {
            // The name doubles as the Id, so two codes built with the same name share one Id.
            Id = name;
            Name = name;
            Description = description;           
        }

        #region Property
        /// <summary>
        /// MessagePack member numbers key the serialized form, so keep them stable.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        [MessagePackMember(2)]
        public string Name { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        [MessagePackMember(3)]
        public string Description { get; set; }        
        #endregion
    }
}
