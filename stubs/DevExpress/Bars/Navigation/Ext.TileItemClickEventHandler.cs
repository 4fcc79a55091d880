// Stand-in for DevExpress.XtraEditors (not the real library): the tile item click delegate, written from the calls this project makes.
namespace DevExpress.XtraEditors
{
    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
}
