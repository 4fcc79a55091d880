/*
 * Records which ids are to be removed for a part number within one design revision, along with the
 * type each id belongs to. RemovePartIdContainer carries the part number and its id-to-Type map.
 * SetRemoveIds moves both into a PartNumberDesingOutput entity, and RmvIdsFromType then pulls out
 * the ids of one type.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Management
{
    public class RemovePartIdContainer
    {
        public RemovePartIdContainer()
        {
            this.PartNumber = "";
            RemoveIds = new Dictionary<string, Type>();
        }

        #region Properties
        public string PartNumber
        {
            get;
            set;
        }

        public Dictionary<string, Type> RemoveIds
        {
            get;
            set;
        }
        #endregion
    }

    public class PartNumberDesingOutput : IEntity
    {
        public PartNumberDesingOutput()
            : this("", "")
        {
        }

        public PartNumberDesingOutput(string parentDesignId, string revisionId)
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.ParentDesignId = parentDesignId;
            this.RevisionId = revisionId;
            // DateTime.Today gives the current local date at midnight, so both dates carry no time
            // of day.
            this.CreationDate = DateTime.Today;
            this.LastUpdateDate = DateTime.Today;
        }

        #region Properties

        public string Id
        {
            get;
            set;
        }

        public string RevisionId
        {
            get;
            set;
        }

        public string ParentDesignId
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }

        public DateTime CreationDate
        {
            get;
            set;
        }

        public DateTime LastUpdateDate
        {
            get;
            set;
        }

        public string PartNumber
        {
            get;
            set;
        }

        public Dictionary<string, Type> RemoveIds
        {
            get;
            set;
        }

        /// <summary>
        /// Compares types by FullName: for RemoveIds {a: X, b: Y}, a call with typeof(X) returns
        /// {a: a}. Keys map to themselves and cannot collide, since they come from one dictionary's
        /// keys. RemoveIds is null until SetRemoveIds runs, and a foreach over null throws.
        /// </summary>
        public Dictionary<string, string> RmvIdsFromType(Type t)
        {
            Dictionary<string, string> tmp = new Dictionary<string, string>();
            foreach (var itm in RemoveIds)
            {
                if(itm.Value.FullName.Equals(t.FullName))
                    tmp.Add(itm.Key, itm.Key);
            }
            return tmp;
        }
        public void SetRemoveIds(RemovePartIdContainer rpi)
        {
            this.PartNumber = rpi.PartNumber;
            // The map is shared with the container, not copied.
            RemoveIds = rpi.RemoveIds;
        }
        #endregion
    }
}
