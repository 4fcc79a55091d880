// Written from its callers because no file of the tree held it: SchmConn stores the visibility of
// each attribute label as an int in VisibleAttributes, hidden as 0 and visible as
// (int)Visible.Visible, and the callers test those values with == 1 (shown) and == 0 (hidden).
namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// The number kept in SchmConn.VisibleAttributes for a shown attribute label (0 is hidden).
    /// </summary>
    public enum Visible
    {
        Visible = 1,
    }
}
