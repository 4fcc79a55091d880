// Stand-in for DevExpress.XtraEditors (not the real library): the arguments of a tile item click, written from the calls this project makes.
using System;

namespace DevExpress.XtraEditors
{
    public partial class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item)
        {
            Item = item;
        }

        public TileItem Item { get; }
    }
}
