/*
 * Contracts shared by entities: a settable BaseId for all, and a Parent for parented ones.
 */
using Migration.Logic.Connectivity;

namespace Migration.Logic
{
    public interface L_ILogicEntity
    {
        string BaseId { get; set; }
    }

    public interface L_IParentReference
    {
        LC_ParentInfo Parent { get; set; }
    }
}
