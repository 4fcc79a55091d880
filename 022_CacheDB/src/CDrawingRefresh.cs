/*
 * Records a revision number and a deleted flag for an item with a string key, implementing
 * IRefresh; without arguments it gets a GUID key and revision 0.
 */
using System;

namespace CacheDB
{
    public class CDrawingRefresh : IRefresh
    {
        public CDrawingRefresh()
        {
            Id = Guid.NewGuid().ToString();
            RevNumber = 0;
            Deleted = false;
        }

        public CDrawingRefresh(string id, int revisionNumber)
        {
            Id = id;
            RevNumber = revisionNumber;
            Deleted = false;
        }

        public virtual string Id             { get; set; }
        public virtual int    RevNumber      { get; set; }
        public virtual bool   Deleted        { get; set; }
    }
}
