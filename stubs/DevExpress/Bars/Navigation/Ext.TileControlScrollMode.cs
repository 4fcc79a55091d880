// Stand-in for DevExpress.XtraEditors (not the real library): how a tile control scrolls, written from the calls this project makes.
namespace DevExpress.XtraEditors
{
    public enum TileControlScrollMode { Default, None, ScrollBar, ScrollButtons, ScrollButtonsAndDragging }
}
