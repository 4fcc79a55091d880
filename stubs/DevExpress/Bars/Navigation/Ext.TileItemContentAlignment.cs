// Stand-in for DevExpress.XtraEditors (not the real library): where a tile element's text or image sits, written from the calls this project makes.
namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
}
