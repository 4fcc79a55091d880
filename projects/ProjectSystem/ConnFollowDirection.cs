// Written from its callers because no file of the tree held it: ContextMenuHelper (037) looks up
// a schematic connection's FollowSchms by these names, the keys SchmConn itself stores its two
// off-page links under ("OffPage1", "OffPage2").
namespace ProjectSystem
{
    /// <summary>
    /// Keys (by name) of the off-page links in SchmConn.FollowSchms.
    /// </summary>
    public enum ConnFollowDirection
    {
        OffPage1,
        OffPage2,
    }
}
