using System.Windows.Forms;

namespace ProjectSystem.Define
{
    //첫번째 ImageList에서는 Node인덱스만
    public enum ImageCollectionIdxKeys
    {
        /// <summary>
        /// The values are positions in the image list, so their order must match the images.
        /// </summary>
        ProjectNode, FolderNode, DiagramNode, ObjectTree, ShareTree, ContextMenu,
    }

    //Document Node와 Document를 열었을때 가지고 있는 툴바
    public enum DiagramNodeIdxKeys
    {
        /// <summary>
        /// Explicit values are image indices; Edit follows as 2, and ImportDwgDxf jumps to 7.
        /// </summary>
        Save = 1,
        Edit,
        ImportDwgDxf = 7,
    }

    /// <summary>
    /// Order gives image indices for context menu icons, so insert new keys only at the end.
    /// </summary>
#if DUPLICATE_COPY // ContextMenuImageKey builds from 073_ProjectSystem/src/Define/Constants.cs
    public enum ContextMenuImageKey
    {
        Delete,
        Copy,
        Shared,
        Unshared,
        CreateShared,
        Find,
        Property,
        BringToMostFront,
        SendToMostBack,
        BringToFront,
        SendToBack,
        AddColumnLeft,
        AddColumnRight,
        AddRowAbove,
        AddRowBelow,
        DelColumn,
        DelRow,
        Fit,
        ShowSymbol,
        Import,
        SelTml,
        HideSymbol,
        Paste,
        Check,
    }
#endif
}
