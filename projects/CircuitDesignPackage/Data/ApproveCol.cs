// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, in the order the callers first name them.
namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// The approval state kept in Approval.Ac; a new Approval starts with None.
    /// </summary>
    public enum ApproveCol
    {
        None,
    }
}
