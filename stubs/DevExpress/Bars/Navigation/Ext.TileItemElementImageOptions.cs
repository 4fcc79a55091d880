// Stand-in for DevExpress.XtraEditors (not the real library): the image of a tile element and where it is drawn, written from the calls this project makes.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public partial class TileItemElementImageOptions
    {
        public Image Image { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public Point ImageLocation { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public Size ImageSize { get; set; }
    }
}
