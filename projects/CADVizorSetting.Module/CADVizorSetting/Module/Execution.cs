// Written from its caller (028 Module/PnlUserMgr.cs Save) because no file of the tree holds it:
// whether a saved record was new or an edit of a stored one.
namespace CADVizorSetting.Module
{
    public enum Execution
    {
        New,
        Save
    }
}
