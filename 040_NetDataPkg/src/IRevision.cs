/*
 * Describes a revision record by string id, last number and deleted flag.
 */
using System;

namespace NetDataPkg
{
    public interface IRevision
    {
        string Id { get; set; }
        int LastNumber { get; set; }
        Boolean Deleted { get; set; }
    }
}
