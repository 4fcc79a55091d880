// Written from its callers because no file of the tree held them: MainFormTreeInit (053
// Tool/MainFormTreeInit.cs) gives each ProjectTreeItem its Type from TreeNodeNames, and the readers
// of those items compare the Type with the same words ("SectionItem" and "Revision" in FindHelper.FigureColorsAndProjectTree.cs,
// "ModelYear", "Step", "SectionItem" in Gui/Cost_UI/SelectBomForm.cs). enumTreeLevel is the depth
// of the project tree that FindHelper.FigureColorsAndProjectTree.cs stops at: MainFormTreeInit.Navigation shows model years
// when the depth is above 0, steps above 1, section items above 2, revisions above 3 and designs
// above 4 (its default depth is 5). They stand in the namespace that encloses all their callers.
namespace WiringSystem.Presentor
{
    /// <summary>The Type of each node of the project tree.</summary>
    public static class TreeNodeNames
    {
        public const string Project = "Project";
        public const string ModelYear = "ModelYear";
        public const string Step = "Step";
        public const string SectionItem = "SectionItem";
        public const string Revision = "Revision";
        public const string Design = "Design";
    }

    /// <summary>Depth of the project tree: the deepest kind of node shown.</summary>
    public enum enumTreeLevel
    {
        ModelYear = 1,
        Step = 2,
        Item = 3,
        Revision = 4,
        Design = 5
    }
}
