// Stand-in for DevExpress.XtraEditors (not the real library): the appearances of a tile item in its states, written from the calls this project makes.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public partial class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }
}
