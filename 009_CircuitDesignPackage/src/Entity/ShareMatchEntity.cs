/*
 * Records, for one shared entity, the ids of entities to add and to remove, each in a dictionary
 * that maps an id to an integer. The entity's own Id comes from the shared entity, given either
 * directly or through an ICircuitEntity. Both dictionaries start empty.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using MongoRepository;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// UI 상에서 명시하고, 사용자가 요구하는 것들을 저장한다.
    /// </summary>
    public class ShareMatchEntity : ICircuitEntity
    {
        private string id;
        private Dictionary<string, int> addEntityIds;
        private Dictionary<string, int> rmvEntityIds;

        public ShareMatchEntity(string shareEntityId)
        {
            this.Id = shareEntityId;
            AddEntityIds = new Dictionary<string, int>();
            RmvEntityIds = new Dictionary<string, int>();
        }

        /// <summary>
        /// Chains to the string constructor with shareEntity.Id, so shareEntity must not be null.
        /// </summary>
        public ShareMatchEntity(ICircuitEntity shareEntity)
            : this(shareEntity.Id)
        {
        }

        #region ICircuitEntity

        #region Properties
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public Dictionary<string, int> AddEntityIds
        {
            get { return addEntityIds; }
            set { addEntityIds = value; }
        }

        public Dictionary<string, int> RmvEntityIds
        {
            get { return rmvEntityIds; }
            set { rmvEntityIds = value; }
        }
        #endregion
        #endregion
    }
}
