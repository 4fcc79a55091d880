namespace ProjectSystem.Define
{
    /// <summary>
    /// Edit is 2 because it follows Save = 1. ImportDwgDxf is fixed at 7.
    /// </summary>
#if DUPLICATE_COPY // DiagramNodeIdxKeys builds from 037_ProjectSystem/src/Define/UIDefine.cs
    public enum DiagramNodeIdxKeys
    {
        Save = 1,
        Edit,
        ImportDwgDxf = 7
    }
#endif

    /// <summary>
    /// The values run from 0 in the order declared, so reordering the members changes the image
    /// each one picks.
    /// </summary>
#if DUPLICATE_COPY // ImageCollectionIdxKeys builds from 037_ProjectSystem/src/Define/UIDefine.cs
    public enum ImageCollectionIdxKeys
    {
        ProjectNode,
        FolderNode,
        DiagramNode,
        ObjectTree,
        ShareTree,
        ContextMenu
    }
#endif

    /// <summary>
    /// The values are fixed explicitly, so they must match the image positions.
    /// </summary>
    public enum ContextMenuImageKey
    {
        Delete=0,
        Copy = 1,
        Shared=2,
        Unshared=3,
        CreateShared=4,
        Find=5,
        Property=6,
        BringToMostFront=7,
        SendToMostBack=8,
        BringToFront=9,
        SendToBack=10,
        AddColumnLeft=11,
        AddColumnRight=12,
        AddRowAbove=13,
        AddRowBelow=14,
        DelColumn=15,
        DelRow=16,
        Fit=17,
        ShowSymbol = 18,
        Import = 19,
        SelTml = 20,
        HideSymbol = 21,
        Paste = 22,
        Check = 23,
    }
}
