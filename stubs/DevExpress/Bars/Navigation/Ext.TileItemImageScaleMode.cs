// Stand-in for DevExpress.XtraEditors (not the real library): how a tile element's image is scaled, written from the calls this project makes.
namespace DevExpress.XtraEditors
{
    public enum TileItemImageScaleMode { Default, NoScale, Squeeze, Stretch, StretchHorizontal, StretchVertical, ZoomInside, ZoomOutside, ZoomIn }
}
