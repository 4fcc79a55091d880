// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, in the order the callers first name them.
namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Which end a cavity row stands for in the MFG circuit data: the From or the To end of a
    /// wire, or a connector pin.
    /// </summary>
    public enum WirePositionType
    {
        From,
        To,
        ConnectorPin,
    }
}
