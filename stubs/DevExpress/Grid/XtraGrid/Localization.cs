// Stand-in for DevExpress XtraGrid and XtraTreeList (not the real library): localizers that give the texts the
// grid and tree list show (find panel, menus); the project installs its own through Active, written from the calls this project makes.
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnClearSorting,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuCaptionBestFit,
        MenuCaptionBestFitColumns,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        FindControlFindButton,
        FindControlClearButton,
        FindNullPrompt,
        GridGroupPanelText
    }

    public partial class GridLocalizer
    {
        private static GridLocalizer active;

        private static readonly Dictionary<GridStringId, string> Texts = new Dictionary<GridStringId, string>
        {
            { GridStringId.MenuColumnClearSorting, "Clear Sorting" },
            { GridStringId.MenuColumnSortAscending, "Sort Ascending" },
            { GridStringId.MenuColumnSortDescending, "Sort Descending" },
            { GridStringId.MenuCaptionBestFit, "Best Fit" },
            { GridStringId.MenuCaptionBestFitColumns, "Best Fit (all columns)" },
            { GridStringId.MenuColumnBestFit, "Best Fit" },
            { GridStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)" },
            { GridStringId.FindControlFindButton, "Find" },
            { GridStringId.FindControlClearButton, "Clear" },
            { GridStringId.FindNullPrompt, "Enter text to search..." },
            { GridStringId.GridGroupPanelText, "Drag a column header here to group by that column" }
        };

        public static GridLocalizer Active
        {
            get { return active ?? (active = new GridResLocalizer()); }
            set { active = value; }
        }

        public virtual string Language => "English";

        /// <summary>
        /// The default GridResLocalizer adds nothing here, so the texts come from this fixed
        /// English table, and an id that is not in the table gives its enum name; the default
        /// DevExpress localizer reads its texts from its resources, and TreeListLocalizer below
        /// behaves the same way.
        /// </summary>
        public virtual string GetLocalizedString(GridStringId id) => Texts.TryGetValue(id, out var text) ? text : id.ToString();
    }

    public partial class GridResLocalizer : GridLocalizer
    {
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId
    {
        MenuColumnClearSorting,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuCaptionBestFit,
        MenuCaptionBestFitColumns,
        MenuColumnBestFit,
        FindControlFindButton,
        FindControlClearButton,
        FindNullPrompt
    }

    public partial class TreeListLocalizer
    {
        private static TreeListLocalizer active;

        private static readonly Dictionary<TreeListStringId, string> Texts = new Dictionary<TreeListStringId, string>
        {
            { TreeListStringId.MenuColumnClearSorting, "Clear Sorting" },
            { TreeListStringId.MenuColumnSortAscending, "Sort Ascending" },
            { TreeListStringId.MenuColumnSortDescending, "Sort Descending" },
            { TreeListStringId.MenuCaptionBestFit, "Best Fit" },
            { TreeListStringId.MenuCaptionBestFitColumns, "Best Fit (all columns)" },
            { TreeListStringId.MenuColumnBestFit, "Best Fit" },
            { TreeListStringId.FindControlFindButton, "Find" },
            { TreeListStringId.FindControlClearButton, "Clear" },
            { TreeListStringId.FindNullPrompt, "Enter text to search..." }
        };

        public static TreeListLocalizer Active
        {
            get { return active ?? (active = new TreeListResLocalizer()); }
            set { active = value; }
        }

        public virtual string Language => "English";

        public virtual string GetLocalizedString(TreeListStringId id) => Texts.TryGetValue(id, out var text) ? text : id.ToString();
    }

    public partial class TreeListResLocalizer : TreeListLocalizer
    {
    }
}
