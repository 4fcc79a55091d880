/*
 * Shared contract for refresh records: a string key, a revision number and a deleted flag.
 */
using System;

namespace CacheDB
{
    public interface IRefresh
    {
         String Id { get; set; }
         int  RevNumber { get; set; }
         bool Deleted { get; set; }
    }
}
