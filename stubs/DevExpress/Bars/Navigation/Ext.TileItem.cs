// Stand-in for DevExpress.XtraEditors (not the real library): the part of TileItem that the tile bar items build on (name, id, state, appearance, elements, click), written from the calls this project makes.
// Written by the XtraBars part because DevExpress.XtraBars.Navigation.TileBarItem derives from it; the editors part owns the type and adds the rest.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TileItem : Component
    {
        bool enabled = true;
        bool visible = true;

        public TileItem()
        {
            Elements = new TileItemElementCollection(this);
            AppearanceItem.Normal.Changed += (s, e) => OnItemChanged();
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public TileItemElementCollection Elements { get; }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                OnItemChanged();
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                OnItemChanged();
            }
        }

        public event TileItemClickEventHandler ItemClick;

        /// <summary>Raised when anything shown by the item changes, so the control showing it can redraw.</summary>
        internal event EventHandler ItemChanged;

        internal void OnItemChanged() => ItemChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>Raises ItemClick as a click on the item's view does.</summary>
        internal void RaiseItemClick()
        {
            if (Enabled)
                ItemClick?.Invoke(this, new TileItemEventArgs(this));
        }
    }
}
