// Stand-in for DevExpress.XtraBars (not the real library): enumerations of the bar system, written from the calls this project makes.
namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarAutoPopupMode { Default, All, OnlyMenu, None, MenuDrop, MenuAlwaysVertical, DrawRectWithMenu }
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
    public enum BarMenuMerge { Add, Replace, MergeItems, Remove }
}
