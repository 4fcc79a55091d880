// Stand-in for DevExpress XtraTreeList (not the real library): option and appearance objects of the tree list
// (plain holders of the settings the code makes; the table reads the ones that change behaviour), written from the calls this project makes.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public partial class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowSummaryFooter { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowFirstLines { get; set; } = true;
        public bool ShowTreeLines { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowHierarchyIndentationLines { get; set; } = true;
        public LineStyle TreeLineStyle { get; set; } = LineStyle.Percent50;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DefaultBoolean ShowCaption { get; set; }
    }

    public partial class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool AllowBoundCheckBoxesInVirtualMode { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowCopyToClipboard { get; set; } = true;
    }

    public partial class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool SelectNodesOnRightClick { get; set; }
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public partial class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public string FindFilterColumns { get; set; } = "*";
        public string FindNullPrompt { get; set; } = string.Empty;
        public bool HighlightFindResults { get; set; } = true;
        public DevExpress.XtraEditors.FindMode FindMode { get; set; }
        public bool ExpandNodesOnSearch { get; set; } = true;
    }

    public partial class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool ShowAllValuesInFilterPopup { get; set; }
    }

    public partial class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public bool AcceptOuterNodes { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
        public DefaultBoolean ExpandNodeOnDrag { get; set; }
    }

    public partial class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableNodeMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public partial class TreeListOptionsPrint
    {
        public bool PrintAllNodes { get; set; }
        public bool PrintTree { get; set; } = true;
        public bool PrintTreeButtons { get; set; } = true;
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
        public bool PrintPageHeader { get; set; } = true;
        public bool PrintImages { get; set; } = true;
        public bool PrintCheckBoxes { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool UsePrintStyles { get; set; } = true;
    }

    public partial class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public partial class TreeListOptionsClipboard
    {
        public DefaultBoolean CopyColumnHeaders { get; set; }
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean CopyNodeHierarchy { get; set; }
    }

    public partial class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAppearance { get; set; }
    }

    public partial class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRowUnfocused { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject Caption { get; } = new AppearanceObject();
    }
}
