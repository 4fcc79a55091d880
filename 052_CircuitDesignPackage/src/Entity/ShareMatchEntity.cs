/*
 * Record keyed by a shared entity's Id that holds two string-to-int dictionaries, AddEntityIds and
 * RmvEntityIds, both created empty; nothing here reads or writes their values.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// 공유되는 심볼의 인스턴스들을 관리하는 클래스
    /// </summary>
    public class ShareMatchEntity : ICircuitEntity
    {
        public ShareMatchEntity(string shareEntityId)
        {
            Id = shareEntityId;
            AddEntityIds = new Dictionary<string, int>();
            RmvEntityIds = new Dictionary<string, int>();
        }

        /// <summary>
        /// Only the entity's Id is kept, so a null argument throws NullReferenceException.
        /// </summary>
        public ShareMatchEntity(ICircuitEntity shareEntity) : this(shareEntity.Id)
        {  }

        public string Id { get; set; }
        
        public Dictionary<string, int> AddEntityIds { get; set; }

        public Dictionary<string, int> RmvEntityIds { get; set; }
    }
}
