// Written from its callers because no file of the tree held it: ObjCxtMenuController (037) takes the
// icons of its menu entries from AppGuis.ContextMenuImgList by these names. Its 073 twin takes the
// same entries by number: Delete 0, Copy 1, ConvertShared 2, RevertShared 3, Property 6, ShowSymbol
// 18, HideSymbol 21, and 23 for a wire row that has a length (the 037 copy's Machine image).
namespace ProjectSystem
{
    /// <summary>
    /// Positions of the context menu icons in AppGuis.ContextMenuImgList.
    /// </summary>
    public enum ContextMenuImageIndex
    {
        Delete = 0,
        Copy = 1,
        Shared = 2,
        UnShared = 3,
        Edit = 6,
        ViewSymbol = 18,
        HideSymbol = 21,
        Machine = 23,
    }
}
