// Stand-in for DevExpress.XtraEditors (not the real library): a text/image element of a tile item, written from the calls this project makes.
namespace DevExpress.XtraEditors
{
    public partial class TileItemElement
    {
        public string Text { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
        public TileItemElementImageOptions ImageOptions { get; } = new TileItemElementImageOptions();
    }
}
