/*
 * A refresh record like the other IRefresh implementation, but also tied to a table number and
 * holding a map from revision numbers to string ids. Both constructors start it undeleted with an
 * empty map.
 */
using System;
using System.Collections.Generic;


namespace CacheDB
{
    public class CRefresh : IRefresh
    {
        public CRefresh()
        {
            Id = Guid.NewGuid().ToString();
            // The parameterless constructor sets TableId to -1 instead of taking a table argument.
            TableId = -1;
            RevNumber = 0;
            Deleted = false;
            RevNumberToIds = new Dictionary<int, String>();
        }

        public CRefresh(string id, int table, int revisionNumber)
        {
            Id = id;
            TableId = table;
            RevNumber = revisionNumber;
            Deleted = false;
            RevNumberToIds = new Dictionary<int, String>();
        }

        public virtual string Id { get; set; }
        public virtual int TableId { get; set; }
        public virtual int RevNumber { get; set; }
        public virtual bool Deleted { get; set; }
        /// <summary>
        /// Created empty in both constructors, so it is non-null unless a caller assigns null.
        /// </summary>
        public virtual Dictionary<int, string> RevNumberToIds { get; set; }
    }
}
